/*
 * Supplies the severity choices from resource strings, always in the order error, warning, note.
 * SetItems fills a combo box with the plain texts. SeverityItemsWithValues pairs the same texts
 * with numbers 0, 1 and 2. On a combo that started empty, a selected index therefore equals the
 * ErrorNumber of the matching item.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.Verification.QAChecker
{
    internal class Helper
    {
        public static List<string> SeverityItems = new List<string>()
        {
            Properties.Resources.S_Error,
            Properties.Resources.S_Warning,
            Properties.Resources.S_Note
        };

        public static void SetItems(ComboBox combo)
        {
            // This appends rather than replaces, so calling it twice on one combo lists each
            // severity twice.
            combo.Items.AddRange(SeverityItems.ToArray());
        }

        public static List<SeverityItem> SeverityItemsWithValues
        {
            get
            {
                // A new list is built on every get, so callers can change it without affecting
                // each other.
                return new List<SeverityItem>()
                {
                    new SeverityItem()
                    {
                        SeverityText = Properties.Resources.S_Error,
                        ErrorNumber = 0
                    },
                    new SeverityItem()
                    {
                        SeverityText = Properties.Resources.S_Warning,
                        ErrorNumber = 1
                    },
                    new SeverityItem()
                    {
                        SeverityText = Properties.Resources.S_Note,
                        ErrorNumber = 2
                    }
                };
            }
        }
    }
}
