using System;
using System.Windows;
using System.Windows.Documents;
using Caliburn.Micro;
using MainApp.Models;
using Markdig.Wpf;

namespace MainApp.ViewModels
{
    class UpdatesViewModel : Screen
    {
        private readonly Release _release;

        private FlowDocument _releaseNotes;

        public UpdatesViewModel(Release release)
        {
            _release = release;
        }

        public string ReleaseName => _release.Name;

        public string Summary => $"{_release.Version} - released {_release.Date.ToLocalTime().ToShortDateString()}";

        public FlowDocument ReleaseNotes
        {
            get
            {
                if (_releaseNotes == null)
                {
                    // Converted on first access only and then cached; a release with no notes element
                    // has null Notes and gets an empty document.
                    _releaseNotes = Markdown.ToFlowDocument(_release.Notes ?? string.Empty);
                    // The style comes from the detailsFlowDocument resource in App.xaml, so that
                    // key must exist.
                    ReleaseNotes.Style = Application.Current.FindResource("detailsFlowDocument") as Style;
                }

                return _releaseNotes;
            }
        }
    }
}
