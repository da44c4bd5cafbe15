using System;
using System.Windows;
using System.Windows.Controls;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.ViewModel.Reports;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The page of the report picked in a project's reports tab, shown once the view model has written it
    /// (ReportHtmlContentChanged) and printed through the web view's print dialog when the view model asks (PrintUIEvent).
    /// It hears them while it is shown; the web view keeps its page while the tab or project tab is switched away.
    /// </summary>
    public partial class ReportContentView : UserControl
    {
        private IDisposable _reportHtmlContentChanged;
        private IDisposable _printUI;

        public ReportContentView()
        {
            InitializeComponent();
        }

        private ReportContentViewModel ViewModel => (ReportContentViewModel)DataContext;

        private void ReportContentView_Loaded(object sender, RoutedEventArgs e)
        {
            _reportHtmlContentChanged = ViewModel.EventAggregator.GetEvent<ReportHtmlContentChanged>().Subscribe(_ => ShowReport());
            _printUI = ViewModel.EventAggregator.GetEvent<PrintUIEvent>().Subscribe(_ => ReportWebView.CoreWebView2?.ShowPrintUI());
            ShowReport();
        }

        private void ReportContentView_Unloaded(object sender, RoutedEventArgs e)
        {
            _reportHtmlContentChanged.Dispose();
            _printUI.Dispose();
        }

        private void ShowReport()
        {
            if (ViewModel.ReportHtmlUri != null)
            {
                ReportWebView.NavigateTo(new Uri(ViewModel.ReportHtmlUri).AbsoluteUri);
            }
        }
    }
}
