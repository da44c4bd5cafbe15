using System.Windows.Forms;
using Garletor.Verification.QAChecker.RegEx;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    /// <summary>
    /// A rule in the rule tree: the node shows the rule's description, its child nodes the source and target patterns
    /// it has.
    /// </summary>
    public class RegExRuleNodeItem : TreeNode
    {
        private RegExRule _rule;

        public RegExRuleNodeItem(RegExRule rule)
        {
            InRegExRule = rule;
        }

        public RegExRule InRegExRule
        {
            get => _rule;
            set
            {
                _rule = value;
                Text = value.Description;
                Nodes.Clear();
                if (!string.IsNullOrEmpty(value.RegExSource))
                {
                    Nodes.Add(value.RegExSource);
                }
                if (!string.IsNullOrEmpty(value.RegExTarget))
                {
                    Nodes.Add(value.RegExTarget);
                }
            }
        }
    }
}
