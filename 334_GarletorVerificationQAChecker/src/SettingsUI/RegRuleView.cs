using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Verification.QAChecker.RegEx;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    /// <summary>
    /// The tree of regular expression rules: a node for each rule shown.
    /// </summary>
    public class RegRuleView : TreeView
    {
        /// <summary>
        /// The rules the tree shows, in their order; setting them shows those rules instead.
        /// </summary>
        public IList<RegExRule> Rules
        {
            get => Nodes.OfType<RegExRuleNodeItem>().Select(node => node.InRegExRule).ToList();
            set
            {
                BeginUpdate();
                Nodes.Clear();
                foreach (var rule in value)
                {
                    Nodes.Add(new RegExRuleNodeItem(rule));
                }
                EndUpdate();
            }
        }
    }
}
