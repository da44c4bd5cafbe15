/*
 * Hit-list tree node that strips tags from its text when constructed and exposes its type,
 * direction and text through IHitListNode.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Terminology;

public class HitListNode : TreeNode, IHitListNode
{
	public HitListNodeType Type { get; set; }

	public bool IsRightToLeft { get; set; }

	string IHitListNode.Text => base.Text;

	public HitListNode(string text)
		: base(new TextWithoutTags(text).ToString())
	{
	}
}
