using System;
using System.Threading;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.JobRequests;

/// <summary>
/// Aligns the units of the memory an upgrade made through the translation model the job before it built; a memory
/// without one (too few units, or fragment alignment off) is left as it is.
/// </summary>
public class AlignTranslationUnitsJobRequest : AbstractAutomationJobRequest, IProgress<int>
{
    private IJobExecutionContext _context;
    private CancellationTokenSource _cancellation;
    private int _totalTranslationUnits;

    public AlignTranslationUnitsJobRequest(IOutputTranslationMemory outputTranslationMemory)
        : base(outputTranslationMemory, StringResources.WizardControl_AlignTranslationUnits, true)
    {
    }

    public override void Execute(IJobExecutionContext context)
    {
        _context = context;
        if (OutputTranslationMemory.TranslationMemory is IFileBasedTranslationMemory fileBasedTranslationMemory
            && fileBasedTranslationMemory.AlignerDefinition != null && !context.CancelRequested)
        {
            _totalTranslationUnits = fileBasedTranslationMemory.GetTranslationUnitCount();
            using (_cancellation = new CancellationTokenSource())
            {
                fileBasedTranslationMemory.AlignTranslationUnits(false, false, _cancellation.Token, this);
            }
        }

        _context.ReportProgress(100, StringResources.WizardControl_Complete);
    }

    /// <summary>Reports the units aligned so far; a cancelled job stops the alignment after the batch.</summary>
    void IProgress<int>.Report(int value)
    {
        if (_context.CancelRequested)
        {
            _cancellation.Cancel();
        }

        _context.ReportProgress(_totalTranslationUnits > 0 ? Math.Min(100, value * 100 / _totalTranslationUnits) : 100,
            string.Format(StringResources.WizardControl_AlignTranslationUnitsWithCount, value, _totalTranslationUnits));
    }
}
