/*
 * Runs as a job that asks each file-based TM conversion's own converter to add output translation
 * memories for the project's language pairs. The conversions, the language pairs and the shared
 * output list are captured at construction. Execute passes that same output list to every
 * converter, so results build up in it in conversion order.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.JobRequests;

public class AnalyzeFileBasedTmsJobRequest : AbstractJobRequest
{
    private readonly List<FileBasedTmConversion> _fileBasedTmConversions;
    private readonly LanguagePlatform.Core.LanguagePair[] _projectLanguagePairs;
    private readonly List<IOutputTranslationMemory> _outputTranslationMemories;

    public AnalyzeFileBasedTmsJobRequest(
        List<FileBasedTmConversion> fileBasedTmConversions,
        LanguagePlatform.Core.LanguagePair[] projectLanguagePairs, 
        List<IOutputTranslationMemory> outputTranslationMemories) 
        : base(StringResources.AnalyzeFileBasedTmsJobRequest_Name, true)
    {
        _fileBasedTmConversions = fileBasedTmConversions;
        _projectLanguagePairs = projectLanguagePairs;
        _outputTranslationMemories = outputTranslationMemories;
    }

    public override void Execute(IJobExecutionContext context)
    {
        context.ReportProgress(10);

        // Cancellation is checked only once, before any conversion starts; once the loop begins it
        // runs through every conversion.
        if (context.CancelRequested)
        {
            return;
        }

        foreach (var conversion in _fileBasedTmConversions)
        {
           conversion.Converter.AddConversionsToMigrationProject(conversion, _projectLanguagePairs, _outputTranslationMemories);
        }

        context.ReportProgress(100, StringResources.WizardControl_Complete);
    }
}
