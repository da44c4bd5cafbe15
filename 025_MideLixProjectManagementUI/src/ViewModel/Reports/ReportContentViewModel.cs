/*
 * Shows a selected report as an HTML file in the temp folder. Setting SelectedReport starts a load
 * that first looks up rendered bytes in the cache by the report's Guid; on a miss it renders the
 * report on a background thread and caches the result. Either way the bytes are written to a temp
 * file, the loading flag is cleared and ReportHtmlContentChanged is published. Visibility flags
 * derive from the selection and the loading state, and DeleteReport removes the temp file
 * afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
    public class ReportContentViewModel : ViewModelBase, IReportContentViewModel, IDisposable
    {
        /// <summary>
        /// Appended to the report Guid so each report maps to one fixed temp file path, reused on
        /// every load.
        /// </summary>
        private const string HTMLExtension = ".html";
        /// <summary>
        /// LoadReportAsync and its helpers read this field after each await, so they use whatever
        /// report is selected at that moment.
        /// </summary>
        private IReport _report;

        private readonly IEventAggregator _eventAggregator;
        private readonly IReportCacheService _reportCacheService;
        private readonly IFile _fileWrapper;

        public ReportContentViewModel(
            IEventAggregator eventAggregator,
            IReportCacheService reportCacheService,
            IFile fileWrapper)
        {
            _eventAggregator = eventAggregator;
            _reportCacheService = reportCacheService;
            _fileWrapper = fileWrapper;
        }

        #region public properties

        public IEventAggregator EventAggregator => _eventAggregator;
        public IReport SelectedReport
        {
            get => _report;
            // The load is started without awaiting, so the setter returns at once; a null value
            // starts no load.
            set
            {
                _report = value;
                if (_report is not null)
                {
                    LoadReportAsync();
                }
                RaisePropertyChanged(nameof(SelectedReport));
            }
        }
        public string ReportHtmlUri { get => Get(() => ReportHtmlUri); set => Set(() => ReportHtmlUri, value); }

        [DependsUpon(nameof(SelectedReport))]
        public bool IsReportAvaliable => _report is not null;

        /// <summary>
        /// The setter also raises IsWebViewVisible because that property is computed from this one.
        /// </summary>
        public bool IsReportLoading
        {
            get => Get(() => IsReportLoading);
            set
            {
                Set(() => IsReportLoading, value);
                RaisePropertyChanged(nameof(IsWebViewVisible));
            }
        }

        /// <summary>
        /// For example, a selected report that is still loading gives false, and the same report
        /// with loading finished gives true.
        /// </summary>
        [DependsUpon(nameof(IsReportLoading))]
        [DependsUpon(nameof(IsReportAvaliable))]
        public bool IsWebViewVisible => !IsReportLoading && IsReportAvaliable;
        #endregion

        public void Print() => _eventAggregator.Publish(new PrintUIEvent());

        /// <summary>
        /// Deletes the temp file at ReportHtmlUri if it exists; any exception from the delete is
        /// swallowed.
        /// </summary>
        public void DeleteReport()
        {
            if (_fileWrapper.Exists(ReportHtmlUri))
            {
                try
                {
                    _fileWrapper.Delete(ReportHtmlUri);
                }
                // ignored
                // this would usually mean that the app closes before the file is attempted to be cleaned up,
                // there's nothing we can do about it anyway as the editor is already closing.
                catch { }
            }
        }

        /// <summary>
        /// Both the cache-hit path and the render path end the same way: the flag is cleared, then
        /// the content-changed event is published.
        /// </summary>
        private async Task LoadReportAsync()
        {
            if (_report is null)
            {
                IsReportLoading = false;
                return;
            }

            IsReportLoading = true;

            var reportGuid = _report.Guid;

            // A hit skips rendering entirely; only the temp file is rewritten.
            if (_reportCacheService.TryGetCachedReportData(reportGuid, out byte[] data))
            {
                await SaveReportToFileAsync(data);

                IsReportLoading = false;
                _eventAggregator.Publish(new ReportHtmlContentChanged());
                return;
            }

            //generate report, slow first time around while the XSLT transformation gets compiled.
            await GenerateAndCacheReportAsync(reportGuid);
            IsReportLoading = false;
            _eventAggregator.Publish(new ReportHtmlContentChanged());
        }

        private async Task GenerateAndCacheReportAsync(Guid reportGuid)
        {
            // HTML is preferred; XML is looked up only when no HTML format exists.
            var htmlFormat = _report.AvailableFormats.FirstOrDefault(format => format.Name == "HTML");
            ReportFormat xmlFormat = null;

            if (htmlFormat is null)
            {
                xmlFormat = _report.AvailableFormats.FirstOrDefault(format => format.Name == "XML");
            }

            // This throw happens before the try below, so the catch that writes the cancelled page
            // does not handle it.
            if (htmlFormat is null && xmlFormat is null)
                throw new InvalidOperationException(StringResources.ReportRendererNotFound);

            try
            {
                // The report is cached before the file is written, so a later selection of the
                // same report takes the cache path.
                var data = await Task.Run(() => _report.RenderReport(htmlFormat ?? xmlFormat));
                _reportCacheService.AddToCache(reportGuid, data);

                await SaveReportToFileAsync(data);
            }
            catch
            {
                //this is triggered when a user cancels loading the report by navigating to Home or Files.
                WriteCancelledPage();
            }
        }

        private async Task SaveReportToFileAsync(byte[] reportData)
        {
            // ReportHtmlUri is set before the write, for example to the temp directory plus
            // "{guid}.html".
            ReportHtmlUri = Path.Combine(Path.GetTempPath(), $"{_report.Guid}{HTMLExtension}");

            await Task.Run(() => _fileWrapper.WriteAllBytes(ReportHtmlUri, reportData));
        }

        /// <summary>
        /// Writes a fixed cancellation page to the same temp path as the report, using File
        /// directly rather than the file wrapper.
        /// </summary>
        private string WriteCancelledPage()
        {
            string tempPath = Path.Combine(Path.GetTempPath(), _report.Guid.ToString() + HTMLExtension);
            using (var htmlPage = new StreamWriter(File.Create(tempPath)))
            {
                htmlPage.WriteLine("<html><head><title>Cancelled loading report</title></head><body><p style=\"font:Verdana 10pt;color:red\"><pre>"); //NOSONAR
                htmlPage.WriteLine("Report loading cancelled.");
                htmlPage.WriteLine("</pre></p></body></html>");
            }

            return tempPath;
        }

        /// <summary>
        /// Dispose only suppresses finalization and releases nothing else.
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantOverridenMember", Justification = "Not overridden for fun. " +
            "Need it when implementing IDisposable, for the using() call in Reports > Edit > Components.")]
        public void Dispose() => GC.SuppressFinalize(this);
    }
}
