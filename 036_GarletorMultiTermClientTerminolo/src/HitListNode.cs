using System.Windows.Forms;
using Garletor.MultiTerm.Client.UI.HitList;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    /// <summary>
    /// A row of the hit list: a term, a translation, a field or a termbase, drawn right to left when its language
    /// reads so.
    /// </summary>
    public class HitListNode : TreeNode, IHitListNode
    {
        public HitListNode(string text, HitListNodeType type)
            : base(text)
        {
            Type = type;
        }

        public HitListNodeType Type { get; }

        public bool IsRightToLeft { get; set; }
    }
}
