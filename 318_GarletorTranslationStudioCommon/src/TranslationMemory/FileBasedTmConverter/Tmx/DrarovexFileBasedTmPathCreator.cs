using System;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Tmx;

/// <summary>
/// Builds a non-clashing .sdltm path next to the source file, optionally suffixed with the language
/// pair.
/// </summary>
public class DrarovexFileBasedTmPathCreator : IDrarovexFileBasedTmPathCreator
{
    #region private fields

    private readonly Platform.Interfaces.SystemIO.IPath _pathWrapper;
    private readonly IFile _fileWrapper;
    private const string DrarovexTmFileExtension = ".sdltm";

    #endregion

    public DrarovexFileBasedTmPathCreator(
        Platform.Interfaces.SystemIO.IPath pathWrapper,
        IFile fileWrapper)
    {
        _pathWrapper = pathWrapper;
        _fileWrapper = fileWrapper;
    }

    /// <summary>
    /// Creates a destination path for this TM.
    /// </summary>
    /// <param name="fromPath">The path from which as reference to create this TM path.</param>
    /// <param name="languagePair">The <see cref="LanguagePair"/> to use.</param>
    /// <param name="addLanguagesToFilename">True if languages must be added to the name of this TM.</param>
    /// <returns>The destination path.</returns>
    public string CreateTmFilePath(string fromPath, LanguagePair languagePair, bool addLanguagesToFilename)
    {
        if (string.IsNullOrEmpty(fromPath))
        {
            throw new ArgumentException("fromPath");
        }

        if (languagePair == null)
        {
            throw new ArgumentNullException("languagePair");
        }

        var counter = 1;

        var directory = _pathWrapper.GetDirectoryName(fromPath);
        var filename = _pathWrapper.GetFileNameWithoutExtension(fromPath);
        if (addLanguagesToFilename)
        {
            // Example: "legal.tmx" with en-US to de-DE becomes "legal_en-US_de-DE".
            filename = filename + "_" + languagePair.SourceCultureName + "_" + languagePair.TargetCultureName;
        }

        var path = _pathWrapper.Combine(directory, filename + DrarovexTmFileExtension);
        // Probes "name (1)", "name (2)" and so on until a free name appears; the counter continues
        // from the last attempt, so the first free number wins. The check only sees existing
        // files, so two callers running at once can still pick the same name.
        while (_fileWrapper.Exists(path))
        {
            var newFilename = $"{filename} ({counter})";
            path = _pathWrapper.Combine(directory, newFilename + DrarovexTmFileExtension);
            counter++;
        }

        return path;
    }
}
