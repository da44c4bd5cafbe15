/*
 * Collects worksheet positions from bilingual content. For each paragraph unit nested inside a
 * structure whose context type is "garletor:worksheet", it records the unit's id, the worksheet's
 * display name and the target id of its first segment pair. The list is cleared on Initialize, so
 * it covers only the document processed since then, in processing order. The two lookup methods
 * map a paragraph unit to its worksheet name, and a worksheet name to its first recorded segment.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
  public class WorksheetLocationProcessor : AbstractBilingualContentProcessor
  {
    private readonly List<WorksheetParagraphUnit> _worksheetParagraphUnits;

    public WorksheetLocationProcessor()
    {
      _worksheetParagraphUnits = new List<WorksheetParagraphUnit>();
    }

    public override void Initialize(IDocumentProperties documentInfo)
    {
      _worksheetParagraphUnits.Clear();
      base.Initialize(documentInfo);
    }

    public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
    {
      RecordParagraphUnitIfInsideWorksheetStructureInfo(paragraphUnit);
      base.ProcessParagraphUnit(paragraphUnit);
    }

    private void RecordParagraphUnitIfInsideWorksheetStructureInfo(
      IParagraphUnit paragraphUnit)
    {
      // Walks from the unit's own structure up through ParentStructure, so a worksheet context
      // several levels up still matches. The break keeps the nearest worksheet and records the
      // unit only once.
      for (IStructureInfo parentStructureInfo = paragraphUnit.Properties.Contexts.StructureInfo; parentStructureInfo != null; parentStructureInfo = parentStructureInfo.ParentStructure)
      {
        IContextInfo contextInfo = parentStructureInfo.ContextInfo;
        if (contextInfo.ContextType == "garletor:worksheet")
        {
          RecordWorksheetParagraphUnit(paragraphUnit, contextInfo);
          break;
        }
      }
    }

    private void RecordWorksheetParagraphUnit(
      IParagraphUnit paragraphUnit,
      IContextInfo contextInfo)
    {
      WorksheetParagraphUnit worksheetParagraphUnit = new WorksheetParagraphUnit();
      worksheetParagraphUnit.ParagraphUnitId = paragraphUnit.Properties.ParagraphUnitId;
      worksheetParagraphUnit.OriginalWorksheetName = contextInfo.DisplayName;
      // A unit with no segment pairs is still recorded, but with a null FirstSegmentId, which the
      // worksheet lookup treats as a miss.
      ISegmentPair segmentPair = paragraphUnit.SegmentPairs.FirstOrDefault();
      if (segmentPair != null)
        worksheetParagraphUnit.FirstSegmentId = new SegmentId?(segmentPair.Target.Properties.Id);
      _worksheetParagraphUnits.Add(worksheetParagraphUnit);
    }

    public string GetOriginalWorksheetNameForParagraphUnit(ParagraphUnitId paragraphUnitId)
    {
      // Linear search over the recorded units; it returns null for a unit that was not inside any
      // worksheet.
      WorksheetParagraphUnit worksheetParagraphUnit = _worksheetParagraphUnits.FirstOrDefault(wpu => wpu.ParagraphUnitId == paragraphUnitId);
      if (worksheetParagraphUnit == null)
        return null;
      return worksheetParagraphUnit.OriginalWorksheetName;
    }

    public bool TryGetFirstSegmentIdForWorksheet(
      string sheetName,
      out ParagraphUnitId paragraphUnitId,
      out SegmentId segmentId)
    {
      // The out values are set to defaults first, so they are defined on every false return.
      paragraphUnitId = new ParagraphUnitId();
      segmentId = new SegmentId();
      // Names are compared with exact string equality. With several units in one sheet, the
      // earliest recorded unit is chosen; if that unit has no segment, the method returns false
      // without trying later units.
      WorksheetParagraphUnit worksheetParagraphUnit = _worksheetParagraphUnits.Where(wpu => wpu.OriginalWorksheetName == sheetName).FirstOrDefault();
      if (worksheetParagraphUnit == null)
        return false;
      SegmentId? firstSegmentId = worksheetParagraphUnit.FirstSegmentId;
      if (!firstSegmentId.HasValue)
        return false;
      paragraphUnitId = worksheetParagraphUnit.ParagraphUnitId;
      segmentId = firstSegmentId.Value;
      return true;
    }

    private class WorksheetParagraphUnit
    {
      public ParagraphUnitId ParagraphUnitId { get; set; }

      public SegmentId? FirstSegmentId { get; set; }

      public string OriginalWorksheetName { get; set; }
    }
  }
}
