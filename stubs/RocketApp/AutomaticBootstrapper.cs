// Stand-in for RocketApp.AutomaticBootstrapper of the RocketApp library, which can't be had. It also
// does the little of Caliburn.Micro's WPF bootstrapper, view location and binding conventions that
// MainApp needs, since only Caliburn.Micro.Core is to be had.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Caliburn.Micro;
using RocketApp.Attributes;

namespace RocketApp
{
    public abstract class AutomaticBootstrapper
    {
        private static readonly ConditionalWeakTable<FrameworkElement, Type> BoundViews = new ConditionalWeakTable<FrameworkElement, Type>();

        protected BackgroundServices BackgroundServices { get; } = new BackgroundServices();

        /// <summary>
        /// Builds the container from the [Singleton] and [PerRequest] classes of the bootstrapper's
        /// assembly, points IoC at it and runs UI work on the application's Dispatcher. Wherever a
        /// view model appears as content, it shows through its located view.
        /// </summary>
        protected internal virtual void OnStartup(object sender, StartupEventArgs e)
        {
            var container = new SimpleContainer();
            container.RegisterSingleton(typeof(IEventAggregator), null, typeof(EventAggregator));

            var types = GetType().Assembly.GetTypes();
            foreach (var type in types)
            {
                if (type.IsDefined(typeof(SingletonAttribute), false))
                {
                    container.RegisterSingleton(type, null, type);
                }
                else if (type.IsDefined(typeof(PerRequestAttribute), false))
                {
                    container.RegisterPerRequest(type, null, type);
                }
            }

            IoC.GetInstance = container.GetInstance;
            IoC.GetAllInstances = service => container.GetAllInstances(service, null);
            IoC.BuildUp = container.BuildUp;
            PlatformProvider.Current = new DispatcherPlatformProvider(Application.Current.Dispatcher);

            foreach (var viewModelType in types)
            {
                var viewType = LocateViewType(viewModelType);
                if (viewType != null && !typeof(Window).IsAssignableFrom(viewType))
                {
                    var view = new FrameworkElementFactory(viewType);
                    view.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler((loaded, args) => BindView((FrameworkElement)loaded, viewModelType)));
                    var template = new DataTemplate(viewModelType) { VisualTree = view };
                    Application.Current.Resources.Add(template.DataTemplateKey, template);
                }
            }
        }

        /// <summary>
        /// Shows the view model's view as the application's main window and activates the view model.
        /// </summary>
        protected void DisplayRootViewFor<TViewModel>()
        {
            var viewModel = IoC.Get<TViewModel>();
            var window = (Window)Activator.CreateInstance(LocateViewType(typeof(TViewModel)));
            window.DataContext = viewModel;
            BindView(window, typeof(TViewModel));

            (viewModel as IViewAware)?.AttachView(window, null);
            ScreenExtensions.TryActivateAsync(viewModel, CancellationToken.None);

            Application.Current.MainWindow = window;
            window.Show();
        }

        /// <summary>
        /// MainApp.ViewModels.XViewModel is shown by MainApp.Views.XView; null when there is none.
        /// </summary>
        private static Type LocateViewType(Type viewModelType)
        {
            if (!viewModelType.FullName.EndsWith("ViewModel"))
            {
                return null;
            }

            var viewName = viewModelType.FullName.Replace(".ViewModels.", ".Views.");
            return viewModelType.Assembly.GetType(viewName.Substring(0, viewName.Length - "Model".Length));
        }

        /// <summary>
        /// Binds the view's elements named like the view model's members, once for each view: a
        /// TextBlock shows the property, an ItemsControl lists it, a ContentControl shows it as
        /// content and a Button calls the method on Click. What the XAML binds itself is left alone.
        /// </summary>
        private static void BindView(FrameworkElement view, Type viewModelType)
        {
            if (BoundViews.TryGetValue(view, out _))
            {
                return;
            }

            BoundViews.Add(view, viewModelType);

            foreach (var property in viewModelType.GetProperties())
            {
                var element = view.FindName(property.Name) as FrameworkElement;
                var target = element is TextBlock ? TextBlock.TextProperty
                    : element is ItemsControl ? ItemsControl.ItemsSourceProperty
                    : element is ContentControl && !(element is Button) ? ContentControl.ContentProperty
                    : null;

                if (target != null && BindingOperations.GetBindingBase(element, target) == null)
                {
                    element.SetBinding(target, property.Name);
                }
            }

            foreach (var method in viewModelType.GetMethods().Where(method => method.GetParameters().Length == 0))
            {
                if (view.FindName(method.Name) is Button button)
                {
                    button.Click += (sender, e) => method.Invoke(button.DataContext, null);
                }
            }
        }
    }
}
