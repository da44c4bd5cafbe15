using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    /// <summary>
    /// The list of trademark symbols: an item for each symbol.
    /// </summary>
    public class TradeMarkList : ListView
    {
        /// <summary>
        /// The symbols the list shows, in their order; setting them shows those symbols instead.
        /// </summary>
        public ObservableList<string> TradeMarks
        {
            get => new ObservableList<string>(Items.Cast<ListViewItem>().Select(item => item.Text));
            set
            {
                Items.Clear();
                foreach (var symbol in value)
                {
                    Items.Add(symbol);
                }
            }
        }
    }
}
