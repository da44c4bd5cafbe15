/*
 * Runs as a job that imports one input language direction into an output TM, and the job is named
 * after the input TM's file and the output TM. Execute cancels when the output TM has no
 * translation memory yet. Otherwise it calls Import with a callback that reports percent complete
 * with the imported, total and error counts, and that passes cancellation back to the import.
 */
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.JobRequests;

public class InputLanguagePairImportJobRequest : AbstractAutomationJobRequest
{
    public InputLanguagePairImportJobRequest(IOutputTranslationMemory outputTranslationMemory, IInputLanguageDirectionData inputLanguagePair)
        : base(outputTranslationMemory, GetInputLanguagePairImportJobRequestName(outputTranslationMemory, inputLanguagePair), true)
    {
        InputLanguagePair = inputLanguagePair;
    }

    private static string GetInputLanguagePairImportJobRequestName(IOutputTranslationMemory outputTranslationMemory, IInputLanguageDirectionData inputLanguagePair)
    {
        // Path.GetFileName keeps only the input TM's file name with its extension and drops its
        // directory.
        return string.Format(StringResources.InputLanguagePairImportJobRequest_Name, Path.GetFileName(inputLanguagePair.TranslationMemory.FilePath), outputTranslationMemory.GetOutputTranslationMemoryShortDisplayName());
    }

    public IInputLanguageDirectionData InputLanguagePair { get; }

    public override void Execute(IJobExecutionContext context)
    {
        if (OutputTranslationMemory.TranslationMemory == null)
        {
            // Cancel only marks the context; the CancelRequested check below is what skips the
            // import.
            context.Cancel();
        }

        if (context.CancelRequested)
        {
            return;
        }

        OutputTranslationMemory.Import(InputLanguagePair,
            (sender, e) =>
            {
                context.ReportProgress(e.PercentComplete,
                    string.Format(StringResources.InputLanguagePairImportJobRequest_Status, 
                        InputLanguagePair.ImportStatistics.TotalImported,
                        InputLanguagePair.LanguageDirectionData.TranslationUnitCount,
                        InputLanguagePair.ImportStatistics.Errors));

                // Cancellation is passed on after the report, so the latest counts still reach the
                // context.
                if (context.CancelRequested)
                    e.Cancel = true;
            });

        context.ReportProgress(100);
    }
}
