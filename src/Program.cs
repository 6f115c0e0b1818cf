using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using RocketApp;
using RocketApp.AppServices;

namespace MainApp
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            this.InitializeComponent();
            this.ApplyServices
            (
                new CorruptUserSettingsRepairService(MainApp.Properties.Settings.Default),
                new BootstrapperService<MainApp.Bootstrapper>(),
                new TestCultureService()
            );
        }

        [STAThread]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            MainApp.App app = new MainApp.App();
            app.InitializeComponent();
            app.Run() ;
        }
    }
}
