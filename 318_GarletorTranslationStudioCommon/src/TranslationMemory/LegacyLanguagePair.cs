using System;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
  /// <summary>
  /// Represents information about the language directions of a legacy translation 
  /// memory.
  /// </summary>
  public class LegacyLanguagePair : ILegacyLanguageDirectionData
  {
    /// <summary>
    /// Creates a new instance of the <see cref="LegacyLanguagePair"/> class.
    /// </summary>
    /// <param name="sourceLanguage">The source language.</param>
    /// <param name="targetLanguage">The target language.</param>
    public LegacyLanguagePair(CultureCode sourceLanguage, CultureCode targetLanguage)
    {
      // Both languages are required; a null one throws ArgumentNullException, so neither property
      // is ever null.
      SourceLanguage = sourceLanguage ?? throw new ArgumentNullException("sourceLanguage");
      // TranslationUnitCount is not set here and stays 0 until a caller assigns it.
      TargetLanguage = targetLanguage ?? throw new ArgumentNullException("targetLanguage");
    }

    /// <summary>
    /// The source language of the language direction.
    /// </summary>
    public CultureCode SourceLanguage { get; }

    /// <summary>
    /// The target language of the language direction.
    /// </summary>
    public CultureCode TargetLanguage { get; }

    /// <summary>
    /// The number of translation units in the language pair.
    /// </summary>
    public int TranslationUnitCount { get; set; }
  }
}
