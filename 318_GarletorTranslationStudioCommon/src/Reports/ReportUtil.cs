using System;
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Reports
{
    /// <summary>
    /// Utility class containing functionality related to <see cref="IReport"/>'s
    /// </summary>
    public static class ReportUtil
    {
        /// <summary>
        /// Shows the SaveAs dialog for a report
        /// </summary>
        /// <param name="report">The report</param>
        /// <param name="format">
        /// Reference to the chosen format. It is set depending on the selection in the dialog. If it is null,
        /// the first format from <see cref="IReport.AvailableFormats"/> is chosen.
        /// If it is not null, it is set to the selected format before the dialog is shown and if the user clicks
        /// OK, the selected format becomes the value of this variable.
        /// </param>
        public static string ShowSaveAsDialog(IReport report, ref ReportFormat format)
        {
            // FilterIndex on SaveFileDialog is 1-based, while availableFormats is 0-based. Hence
            // the +1 when setting it and the -1 when reading it back.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                var availableFormats = report.AvailableFormats;
                dialog.Filter = CreateReportFormatsFileFilter(availableFormats);
                if (format == null)
                {
                    dialog.FilterIndex = 1;
                }
                else
                {
                    // With formats [A, B], a preselected B gives IndexOf 1 and FilterIndex 2.
                    dialog.FilterIndex = Array.IndexOf(availableFormats, format) + 1;
                }

                dialog.Title = StringResources.SaveReportAsOpenFileDialog_Title;
                if (dialog.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow) == DialogResult.OK)
                {
                    try
                    {
                        // The chosen format is written back through the ref parameter only on OK
                        // and only before saving. A cancelled dialog leaves it unchanged.
                        format = availableFormats[dialog.FilterIndex - 1];
                        report.SaveAs(dialog.FileName, format);
                        return dialog.FileName;
                    }
                    catch (Exception ex)
                    {
                        // Save failures are reported to the user here and turned into a null
                        // return. Callers therefore see the same result as a cancel.
                        GlobalServices.ExceptionHandlingService.HandleException(ex, StudioPlatform.Studio.DefaultOwnerWindow, StringResources.ErrorSavingReport);
                        return null;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Each FileFilter is expected to be a complete "description|pattern" pair. Joining pairs
        /// with '|' then yields a valid dialog filter, for example "Html|*.html|Excel|*.xlsx". The
        /// order must match availableFormats, because the filter index maps back by position.
        /// </summary>
        private static string CreateReportFormatsFileFilter(ReportFormat[] formats)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < formats.Length; i++)
            {
                sb.Append(formats[i].FileFilter);
                if (i < formats.Length - 1)
                {
                    sb.Append('|');
                }
            }

            return sb.ToString();
        }
    }
}
