/*
 * Shows catalog load progress. The view model subscribes to the event aggregator when constructed
 * and copies each CatalogLoadProgressMessage's value into a property that raises change
 * notification. Nothing in this class sets the indeterminate flag, so it stays false unless set
 * from outside.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using MainApp.Messages;

namespace MainApp.ViewModels
{
    class CatalogLoadingViewModel : Screen, IHandle<CatalogLoadProgressMessage>
    {
        private double _progressValue;

        private bool _isProgressIndeterminent;

        public CatalogLoadingViewModel(IEventAggregator eventAggregator)
        {
            eventAggregator.Subscribe(this);
        }

        public Task HandleAsync(CatalogLoadProgressMessage message, CancellationToken cancellationToken)
        {
            ProgressValue = message.Progress;
            return Task.CompletedTask;
        }

        public double ProgressValue
        {
            get { return _progressValue; }
            set { Set(ref _progressValue, value); }
        }

        public bool IsProgressIndeterminent
        {
            get { return _isProgressIndeterminent; }
            set { Set(ref _isProgressIndeterminent, value); }
        }
    }
}
