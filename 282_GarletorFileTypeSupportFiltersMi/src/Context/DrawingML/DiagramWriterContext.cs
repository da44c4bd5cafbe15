/*
 * Carries writer-side state for diagram files: the file and paragraph being processed, the
 * paragraph units collected for writing, and a map from each original data model file to its
 * fallback file. Paragraphs come back sorted by their stored initial order, but the sort is done
 * lazily on read, and only after a paragraph was added since the last read.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML
{
  internal class DiagramWriterContext : ISequencedFilesWriterContext, IWriterContext
  {
    private readonly IDictionary<string, string> _originalAndFallbackDataModelFilePairs;

    private List<IParagraphUnit> _paragraphs;
    /// <summary>
    /// Set by AddParagraphUnit and cleared by the next sort attempt, so repeated reads without new
    /// paragraphs do not sort again.
    /// </summary>
    private bool _paragraphsCollectionChanged;

    public string CurrentProcessedFile { get; private set; }
    public IParagraphUnit CurrentProcessedParagraph { get; private set; }
    public IParagraphUnit CurrentParagraphUnit { get; private set; }

    public IEnumerable<IParagraphUnit> Paragraphs
    {
      get
      {
        if (_paragraphsCollectionChanged)
        {
          OrderParagraphsByInitialOrder();
        }
        return _paragraphs;
      }
    }

    public DiagramWriterContext()
    {
      _originalAndFallbackDataModelFilePairs = new Dictionary<string, string>();
      _paragraphs = new List<IParagraphUnit>();
    }

    public virtual void AddParagraphUnit(IParagraphUnit paragraph)
    {
      _paragraphs.Add(paragraph);
      _paragraphsCollectionChanged = true;
    }

    public void SetCurrentProcessedFile(string file)
    {
      CurrentProcessedFile = file;
    }

    public void SetCurrentProcessedParagraph(IParagraphUnit paragraph)
    {
      CurrentProcessedParagraph = paragraph;
    }

    public virtual void AddOriginalAndFallbackDataModelFilePair(string originalFile, string fileInFallback)
    {
      // The indexer replaces any earlier fallback for the same original file, so the last pair
      // added wins.
      _originalAndFallbackDataModelFilePairs[originalFile] = fileInFallback;
    }

    public virtual IEnumerable<KeyValuePair<string, string>> GetOriginalAndFallbackDataModelFilePairs()
    {
      return _originalAndFallbackDataModelFilePairs;
    }

    private void OrderParagraphsByInitialOrder()
    {
      // Reset before the check, so a list with a paragraph lacking contexts stays in insertion
      // order and is not tried again until another paragraph is added.
      _paragraphsCollectionChanged = false;
      var anyParagraphWithoutContexts = _paragraphs.Any(paragraph => paragraph.Properties.Contexts == null);
      if (anyParagraphWithoutContexts)
      {
        return;
      }

      _paragraphs = _paragraphs
            .OrderBy(paragraph =>
            {
              int initialOrder;
              // A missing or non-numeric order becomes -1 and sorts first; OrderBy is stable, so
              // equal keys keep insertion order. Example: orders "2", "0" and missing end up as
              // missing, "0", "2".
              return int.TryParse(paragraph.GetDefaultContextMetadata("DiagramParagraphInitialOrder"), out initialOrder) ? initialOrder : -1;
            })
            .ToList();
    }
  }
}
