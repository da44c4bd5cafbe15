using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Core.Bcm.BcmConverters.ToBilingualApi;

/// <summary>
/// Gives the paragraph units of a file read again (the source bilingual file, or the native file) the targets of a
/// content model document: a unit takes the target of the document's unit of its id or, where the document has none of
/// that id (a native file read again numbers its units anew), of the document's unit at its place among the units that
/// are not structure. Units the document has no target for keep theirs.
/// </summary>
internal class BcmTargetMerger : AbstractBilingualContentProcessor
{
    private readonly Dictionary<string, ParagraphUnit> _unitsById = new Dictionary<string, ParagraphUnit>();
    private readonly List<ParagraphUnit> _translatableUnits;
    private int _translatableIndex;

    public BcmTargetMerger(Document document)
    {
        foreach (ParagraphUnit unit in document.Files.SelectMany(f => f.ParagraphUnits))
        {
            if (!string.IsNullOrEmpty(unit.Id) && !_unitsById.ContainsKey(unit.Id))
            {
                _unitsById.Add(unit.Id, unit);
            }
        }
        _translatableUnits = document.Files.SelectMany(f => f.ParagraphUnits).Where(u => !u.IsStructure).ToList();
    }

    /// <summary>
    /// How many units took a target from the document.
    /// </summary>
    public int MergedCount { get; private set; }

    public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
    {
        if (!paragraphUnit.IsStructure)
        {
            ParagraphUnit unit = null;
            string id = paragraphUnit.Properties?.ParagraphUnitId.Id;
            if (id == null || !_unitsById.TryGetValue(id, out unit))
            {
                unit = _translatableIndex < _translatableUnits.Count ? _translatableUnits[_translatableIndex] : null;
            }
            _translatableIndex++;
            if (unit?.Target != null && unit.Target.Count > 0)
            {
                BcmBilingualMapping.ReplaceTarget(unit, unit.ParentFile?.Skeleton, paragraphUnit, ItemFactory);
                MergedCount++;
            }
        }
        base.ProcessParagraphUnit(paragraphUnit);
    }
}
