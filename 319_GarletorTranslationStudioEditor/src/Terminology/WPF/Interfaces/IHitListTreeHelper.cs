/*
 * Helpers for the hit list's tree nodes: expanding all nodes, finding the first term node, finding
 * the node for a given term hit, and getting the term node for a node.
 */
using System.Collections.ObjectModel;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces
{
	public interface IHitListTreeHelper
	{
		void ExpandAll(ObservableCollection<HitListTreeNode> nodes);

		HitListTreeNode FindFirstTermNode(ObservableCollection<HitListTreeNode> nodes);

		HitListTreeNode FindNode(ObservableCollection<HitListTreeNode> nodes, TermHit termHit);
		
		HitListTreeNode GetTermNode(HitListTreeNode node);
	}
}
