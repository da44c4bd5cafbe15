/*
 * Runs as a job that creates the output TM from its prepared setup. Before creating it, a Legacy
 * FGA setting is switched to NonAutomatic, and any other setting is left as it is. Cancellation is
 * checked once, after the first progress report and before anything is changed.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.JobRequests;

internal class OutputTranslationMemoryCreationJobRequest : AbstractAutomationJobRequest
{
    public OutputTranslationMemoryCreationJobRequest(IOutputTranslationMemory outputTranslationMemory)
        : base(outputTranslationMemory, GetOutputTranslationMemoryCreationJobRequestName(outputTranslationMemory), true)
    {
    }

    private static string GetOutputTranslationMemoryCreationJobRequestName(IOutputTranslationMemory outputTranslationMemory)
    {
        return string.Format(StringResources.OutputTranslationMemoryCreationJobRequest_Name, outputTranslationMemory.GetOutputTranslationMemoryShortDisplayName());
    }

    public override void Execute(IJobExecutionContext context)
    {
        context.ReportProgress(10);

        if (context.CancelRequested)
        {
            return;
        }

        // Because the setup changes before CreateTranslationMemory, this job never creates a TM
        // with Legacy FGA support. The model-building job builds only for Automatic or
        // NonAutomatic.
        if (OutputTranslationMemory.Setup.FGASupport == FGASupport.Legacy)
        {
            OutputTranslationMemory.Setup.FGASupport = FGASupport.NonAutomatic;
        }

        OutputTranslationMemory.CreateTranslationMemory();

        context.ReportProgress(100, StringResources.WizardControl_Complete);
    }
}
