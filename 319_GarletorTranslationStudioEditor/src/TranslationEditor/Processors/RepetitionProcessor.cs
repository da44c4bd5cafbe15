/*
 * Passes every segment pair of non-structure paragraph units to a RepetitionTableUpdater built for
 * the given source language and language tools. Initialize must run first: it creates the updater
 * with the component's ItemFactory and hands it the document properties. Without it,
 * ProcessParagraphUnit would throw on the still-null updater as soon as a unit has segment pairs.
 * The file and completion callbacks do nothing.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Lingua;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Processors
{
  internal class RepetitionProcessor : AbstractBilingualFileTypeComponent, IBilingualContentHandler
  {
    private RepetitionTableUpdater _repetitionTableUpdater;
    private readonly CultureInfo _sourceLanguage;
    private readonly LanguageTools _languageTools;

    public RepetitionProcessor(CultureInfo sourceLanguage, LanguageTools languageTools)
    {
      _sourceLanguage = sourceLanguage;
      _languageTools = languageTools;
    }

    public void Initialize(IDocumentProperties documentInfo)
    {
      // Rebuilt on every Initialize call, replacing any earlier updater.
      _repetitionTableUpdater = new RepetitionTableUpdater(_sourceLanguage, _languageTools, ItemFactory);
      _repetitionTableUpdater.Initialize(documentInfo);
    }

    public void Complete()
    {
    }

    public void SetFileProperties(IFileProperties fileInfo)
    {
    }

    public void FileComplete()
    {
    }

    public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
    {
      if (paragraphUnit == null)
        return;

      if (paragraphUnit.IsStructure)
        return;

      foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
      {
        _repetitionTableUpdater.ProcessSegment(segmentPair);
      }
    }
  }
}
