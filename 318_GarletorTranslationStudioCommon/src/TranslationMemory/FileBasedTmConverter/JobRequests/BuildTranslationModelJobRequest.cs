/*
 * Runs as a job that builds a translation model for an output TM. It builds only when the TM is
 * file-based, can build a model, holds at least 1000 translation units and has Automatic or
 * NonAutomatic FGA support. Execute keeps the job context and the TM in fields so the progress
 * handler can report progress and pass cancellation on while BuildModel runs. The handler is
 * subscribed only around the build. AfterExecute saves the TM when the job completed.
 */
using Garletor.Core.FineGrainedAlignment;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.JobRequests;

public class BuildTranslationModelJobRequest : AbstractAutomationJobRequest
{
    private IFileBasedTranslationMemory _fileBasedTranslationMemory;
    private IJobExecutionContext _context;
    private bool _buildModelRequired;
    private int _totalTranslationUnits;

    public BuildTranslationModelJobRequest(IOutputTranslationMemory outputTranslationMemory)
        : base(outputTranslationMemory, GetBuildTranslationModelJobRequestName(outputTranslationMemory), true)
    {
        _buildModelRequired = false;
    }

    private static string GetBuildTranslationModelJobRequestName(IOutputTranslationMemory outputTranslationMemory)
    {
        return string.Format(
            StringResources.BuildTranslationModelJobRequest_WithCount,
            outputTranslationMemory.GetOutputTranslationMemoryShortDisplayName());
    }

    public override void Execute(IJobExecutionContext context)
    {
        try
        {
            _context = context;
            // A TM that is not file-based yields null here, and Execute then returns without
            // reporting 100 percent.
            _fileBasedTranslationMemory = OutputTranslationMemory.TranslationMemory as IFileBasedTranslationMemory;

            if (_fileBasedTranslationMemory == null)
            {
                return;
            }

            _totalTranslationUnits = _fileBasedTranslationMemory.GetTranslationUnitCount();

            // Example: 999 units never trigger a build, whatever the FGA setting. 1000 units with
            // CanBuildModel true and Automatic or NonAutomatic support do trigger one.
            _buildModelRequired = _fileBasedTranslationMemory.CanBuildModel && _totalTranslationUnits >= 1000 &&
                                  (_fileBasedTranslationMemory.FGASupport == FGASupport.Automatic ||
                                   _fileBasedTranslationMemory.FGASupport == FGASupport.NonAutomatic);

            if (_context.CancelRequested)
            {
                return;
            }

            if (_buildModelRequired)
            {
                // The finally block removes this handler whenever the TM was found, so the TM does
                // not keep calling this job's handler after Execute.
                _fileBasedTranslationMemory.TranslationModelProgress += FileBasedTranslationMemory_TranslationModelProgress;
                _context.ReportProgress(10, StringResources.BuildTranslationModelJobRequest_Preparing);

                _fileBasedTranslationMemory.BuildModel();
            }

            _context.ReportProgress(100, StringResources.WizardControl_Complete);
        }
        finally
        {
            if (_fileBasedTranslationMemory != null)
            {
                _fileBasedTranslationMemory.TranslationModelProgress -= FileBasedTranslationMemory_TranslationModelProgress;
            }
        }
    }

    private void FileBasedTranslationMemory_TranslationModelProgress(object sender, TranslationModelProgressEventArgs args)
    {
        // Setting Cancel asks the model build to stop, and this callback still sends its progress
        // report below.
        if (_context.CancelRequested)
        {
            args.Cancel = true;
        }

        var message = string.Format(
            StringResources.BuildTranslationModelJobRequest_TotOfTotEntries,
            FragmentAlignmentSettingsUtil.GetProgresssStageText(args.ProgressStage), args.ProgressNumber);

        // Percent is ProgressNumber scaled against ProgressLimit; for example, 250 of 1000 gives
        // 25. A limit of 10 or less reports 100.
        _context.ReportProgress(args.ProgressLimit > 10 ? (int)((args.ProgressNumber * 100.0) / args.ProgressLimit) : 100, message);
    }

    public override void AfterExecute(IJob job)
    {
        // Saving needs a completed job, so a cancelled or failed build is not saved. A completed
        // job whose TM skipped the build is still saved.
        if (job.Status == JobStatus.Completed && _fileBasedTranslationMemory != null)
        {
            _fileBasedTranslationMemory.Save();
        }

        base.AfterExecute(job);
    }
}
