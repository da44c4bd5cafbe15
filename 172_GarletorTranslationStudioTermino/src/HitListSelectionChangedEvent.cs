/*
 * Event data for a hit-list selection change: the selected term hit, the selected target term hit
 * and the node type. All three are set once in the constructor and cannot change afterwards.
 */
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Terminology;

public class HitListSelectionChangedEvent
{
	public TermHit SelectedTerm { get; }

	public TermHit SelectedTargetTerm { get; }

	public HitListNodeType NodeType { get; }

	public HitListSelectionChangedEvent(TermHit selectedTerm, TermHit selectedTargetTerm, HitListNodeType nodeType)
	{
		SelectedTerm = selectedTerm;
		SelectedTargetTerm = selectedTargetTerm;
		NodeType = nodeType;
	}
}
