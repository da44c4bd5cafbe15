/*
 * Holds the state gathered while diagram markup is parsed: paragraph units, diagram points, their
 * illustration properties and placeholder tags, plus settable values for the current diagram id,
 * relationship files and style formatting group. Parsing code adds items as it reads and clears
 * them at its own boundaries. Points carry a diagram id, so they can be read or removed one
 * diagram at a time while the other lists are only cleared as a whole. A placeholder must be
 * stored with StoreDiagramPlaceholder before SetDataModelInFallbackMetadata can find and update
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML
{
  internal class DiagramParserContext
  {
    /// <summary>
    /// Exposed read-only through ParagraphUnits, which hands out this live list, so later adds and
    /// clears show through to earlier callers.
    /// </summary>
    private readonly List<IParagraphUnit> _paragraphUnits;
    private readonly List<DiagramPoint> _diagramPoints;
    private readonly List<IllustrationProperty> _diagramIllustrationProperties;
    /// <summary>
    /// Only read by SetDataModelInFallbackMetadata; nothing here removes entries.
    /// </summary>
    private readonly List<IPlaceholderTag> _diagramPlaceholders;

    public virtual string ParentRelationshipFile { get; set; }
    public virtual string CurrentProcessedDiagramId { get; set; }
    public virtual DiagramRelationshipFiles DiagramRelationship { get; set; }
    public virtual Framework.Formatting.IFormattingGroup DiagramStyleFormattingGroup { get; set; }

    public virtual IEnumerable<IParagraphUnit> ParagraphUnits
    {
      get { return _paragraphUnits; }
    }

    public virtual IEnumerable<DiagramPoint> DiagramPoints
    {
      get { return _diagramPoints; }
    }

    public virtual IEnumerable<IllustrationProperty> DiagramPointIllustrationProperties
    {
      get { return _diagramIllustrationProperties; }
    }

    public virtual bool ParagraphUnitsContainsAnyElement
    {
      get { return _paragraphUnits.Count > 0; }
    }

    private DiagramPoint LastAddedDiagramPoint
    {
      get { return _diagramPoints.LastOrDefault(); }
    }

    public string LastAddedDiagramPointId
    {
      get
      {
        // Null when no point has been added yet or all were cleared, in which case the id is null
        // too.
        var diagramPoint = LastAddedDiagramPoint;
        return diagramPoint == null ? null : diagramPoint.ModelId;
      }
    }

    public DiagramParserContext()
    {
      _diagramPoints = new List<DiagramPoint>();
      _paragraphUnits = new List<IParagraphUnit>();
      _diagramIllustrationProperties = new List<IllustrationProperty>();
      _diagramPlaceholders = new List<IPlaceholderTag>();
    }

    public virtual IEnumerable<DiagramPoint> DiagramPointsFor(string diagramId)
    {
      // Deferred query: it is evaluated when enumerated, so it reflects points added or cleared
      // after the call.
      return _diagramPoints.Where(dp => dp.DiagramId == diagramId);
    }

    public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
    {
      _paragraphUnits.Add(paragraphUnit);
    }

    public void ClearParagraphUnits()
    {
      _paragraphUnits.Clear();
    }

    public virtual void AddDiagramPoint(DiagramPoint diagramPoint)
    {
      // Skips a point already present by the list's equality check, so adding the same point twice
      // keeps one entry.
      if (!_diagramPoints.Contains(diagramPoint))
      {
        _diagramPoints.Add(diagramPoint);
      }
    }

    public virtual void ClearDiagramPoints(string diagramId)
    {
      // Removes only the points of the given diagram; points of other diagrams stay.
      _diagramPoints.RemoveAll(dp => dp.DiagramId == diagramId);
    }

    public virtual void AddDiagramPointIllustrationProperty(IllustrationProperty illustrationProperty)
    {
      _diagramIllustrationProperties.Add(illustrationProperty);
    }

    public void ClearDiagramPointIllustrationProperties()
    {
      _diagramIllustrationProperties.Clear();
    }

    public void ClearStyleFormatting()
    {
      DiagramStyleFormattingGroup = null;
    }

    public virtual void StoreDiagramPlaceholder(IPlaceholderTag diagramPlaceholder)
    {
      _diagramPlaceholders.Add(diagramPlaceholder);
    }

    public virtual void SetDataModelInFallbackMetadata(string diagramId, string dataModelFileInFallback)
    {
      // Matches on the placeholder's DiagramId metadata and takes the first match, so with
      // duplicate ids only the earliest stored placeholder is updated.
      var diagramPlaceholder = _diagramPlaceholders.FirstOrDefault(dph => dph.Properties.GetMetaData("DiagramId") == diagramId);
      // No placeholder for this diagram id means there is nothing to record, and the call does
      // nothing.
      if (diagramPlaceholder == null)
      {
        return;
      }

      diagramPlaceholder.Properties.SetMetaData("DiagramDataModelFileInFallback", dataModelFileInFallback);
    }
  }
}
