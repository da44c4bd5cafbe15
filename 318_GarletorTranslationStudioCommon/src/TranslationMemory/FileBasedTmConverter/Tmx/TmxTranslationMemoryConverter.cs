using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Tmx;

/// <summary>
/// Converts a TMX file into one file-based memory per project language direction that the file also
/// contains; directions missing from the file produce no output.
/// </summary>
public class TmxTranslationMemoryConverter : IFileBasedTranslationMemoryConverter
{
    #region private fields

    private readonly ITranslationMemoryMigrationManager _tmMigrationManager;
    private readonly IDrarovexFileBasedTmPathCreator _tmPathCreator;
    private readonly Platform.Interfaces.SystemIO.IPath _pathWrapper;

    #endregion


    public TmxTranslationMemoryConverter(IDrarovexFileBasedTmPathCreator drarovexFileBasedTmPathCreator, 
        Platform.Interfaces.SystemIO.IPath pathWrapper,
        ITranslationMemoryMigrationManager tmMigrationManager)
    {
        _tmMigrationManager = tmMigrationManager;
        _tmPathCreator = drarovexFileBasedTmPathCreator;
        _pathWrapper = pathWrapper;
    }

    #region IFileBasedTranslationMemoryConverter implementations

    /// <summary>
    /// Gets the file filter string that is used to configure the OpenFileDialog for TM selection.
    /// </summary>
    public string FileFilter => FileTypes.TranslationMemoryTmxFileFilter;

    /// <summary>
    /// Adds conversions to _outputTranslationMemories based on a given legacy TM file.
    /// </summary>
    /// <param name="fbtmConversion">The current TM conversion.</param>
    /// <param name="projectLanguagePairs">The project's language directions.</param>
    /// <param name="outputTranslationMemories">List of output translation memories that will be populated.</param>
    public void AddConversionsToMigrationProject(FileBasedTmConversion fbtmConversion, LanguagePlatform.Core.LanguagePair[] projectLanguagePairs, List<IOutputTranslationMemory> outputTranslationMemories)
    {
        var legacyTmxTM = _tmMigrationManager.GetTmxLegacyTranslationMemory(fbtmConversion.OriginalFilePath);

        var setup = legacyTmxTM.Setup;

        var supportedLanguages = GetSupportedLanguages(projectLanguagePairs, setup);

        // Decided once for the whole file: when it holds exactly one direction for the first
        // project source language, the output name keeps the plain file name; otherwise languages
        // are appended so several outputs from one file get distinct names.
        var singleLanguagePairTmxFile = IsSingleLanguagePairTmxFile(setup, projectLanguagePairs);

        foreach (var projectLanguagePair in projectLanguagePairs)
        {
            // Project directions absent from the TMX are skipped silently, so a file matching none
            // of them adds nothing to either list.
            if (supportedLanguages.TryGetValue(projectLanguagePair, out var languageDirectionData))
            {
                var outputTranslationMemory = new OutputTranslationMemory();
                var inputlanguagePair = new InputLanguagePair(legacyTmxTM, languageDirectionData);
                outputTranslationMemory.PopulateSetup(inputlanguagePair);

                // The path creator avoids files already on disk, but two outputs planned in the
                // same run are not created yet, so both could receive the same path if their names
                // coincide.
                var filePath = _tmPathCreator.CreateTmFilePath(legacyTmxTM.FilePath, projectLanguagePair, !singleLanguagePairTmxFile);
                outputTranslationMemory.Setup.Name = _pathWrapper.GetFileNameWithoutExtension(filePath);

                var tmCreator = _tmMigrationManager.CreateFileBasedTranslationMemoryCreator();
                tmCreator.TranslationMemoryDirectory = _pathWrapper.GetDirectoryName(filePath);

                outputTranslationMemory.TranslationMemoryCreator = tmCreator;

                // Each output goes into both the shared list for the whole migration and this
                // conversion's own list; later jobs may read either, so both must be kept in step.
                outputTranslationMemories.Add(outputTranslationMemory);
                fbtmConversion.OutputTranslationMemories.Add(outputTranslationMemory);
            }
        }
    }

    #endregion

    /// <summary>
    /// Null setup or an empty or null project language array counts as multi-direction, which makes
    /// the caller append languages to the file name.
    /// </summary>
    private bool IsSingleLanguagePairTmxFile(ILegacyTranslationMemorySetup setup, LanguagePlatform.Core.LanguagePair[] projectLanguagePairs)
    {
        if (setup == null || projectLanguagePairs is not { Length: >= 1 })
        {
            return false;
        }

        var firstSourceLang = projectLanguagePairs[0].SourceCultureName;

        // Only directions whose source matches the first project pair are counted, ignoring their
        // targets; language names compare case-insensitively, so "en-US" matches "en-us".
        var matchingLangPairsCount = setup.LanguageDirections.Count(lp => lp.SourceLanguage.Name.Equals(firstSourceLang, StringComparison.InvariantCultureIgnoreCase));
        return matchingLangPairsCount == 1;
    }

    /// <summary>
    /// Returns all the language directions from project's language directions that are supported in the current TM.
    /// </summary>
    /// <param name="projectLanguagePairs">Project language directions to filter against.</param>
    /// <param name="setup">TM setup containing language directions data.</param>
    /// <returns>Dictionary containing all the languages pairs supported in the current TM.</returns>
    private Dictionary<LanguagePlatform.Core.LanguagePair, ILegacyLanguageDirectionData> GetSupportedLanguages(
        LanguagePlatform.Core.LanguagePair[] projectLanguagePairs, 
        ILegacyTranslationMemorySetup setup)
    {
        var supportedLanguages = new Dictionary<LanguagePlatform.Core.LanguagePair, ILegacyLanguageDirectionData>();

        foreach (var languagePair in projectLanguagePairs)
        {
            // Takes the first matching direction when the TMX lists the same pair more than once;
            // later duplicates are ignored.
            var directionData =
                setup.LanguageDirections.FirstOrDefault(lp =>
                    lp.SourceLanguage.Name.Equals(languagePair.SourceCultureName, StringComparison.InvariantCultureIgnoreCase) &&
                    lp.TargetLanguage.Name.Equals(languagePair.TargetCultureName, StringComparison.InvariantCultureIgnoreCase));

            if (directionData != null)
            {
                supportedLanguages.Add(languagePair, directionData);
            }
        }

        return supportedLanguages;
    }

    /// <summary>
    /// Checks if the given file can be converted by the current converter.
    /// </summary>
    /// <param name="filePath">Original file path.</param>
    /// <returns>True is the file is supported, false otherwise.</returns>
    public bool IsSupported(string filePath)
    {
        var file = new FileInfo(filePath);
        // Decided by extension alone, case-insensitive, so "memory.TMX" is accepted without
        // reading the content.
        return file.Extension.Equals(".tmx", StringComparison.InvariantCultureIgnoreCase);
    }
}
