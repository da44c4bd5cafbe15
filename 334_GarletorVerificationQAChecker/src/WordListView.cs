/*
 * Shows a list of wrong-word/correct-word pairs in a ListView, where each row is a
 * WordListViewItem that wraps one WrongWordDef. Assigning WordDefinitions rebuilds the rows.
 * Reading it collects the wrapped definitions back in row order.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Verification.QAChecker
{
    public class WordListView : ListView
    {
        #region Private Variables
        private System.ComponentModel.IContainer components;
        #endregion

        public WordListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden stops the designer from writing this list into generated code. The getter returns
        /// a new list on each read, so changing that list leaves the rows untouched.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CustomObservableList<WrongWordDef> WordDefinitions
        {
            get
            {
                CustomObservableList<WrongWordDef> p_List = new CustomObservableList<WrongWordDef>();
                // The cast requires every row to be a WordListViewItem, or the loop throws.
                foreach (WordListViewItem p_Item in this.Items)
                {
                    p_List.Add(p_Item.InWrongWordDef);
                }
                return p_List;
            }
            set
            {
                // A null value just leaves the view empty.
                this.Items.Clear();
                if (value != null)
                {
                    foreach (WrongWordDef p_Word in value)
                    {
                        this.Items.Add(new WordListViewItem(p_Word));
                    }
                }
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }

    class WordListViewItem : ListViewItem
    {
        private WrongWordDef _InWrongWordDef;
        public WrongWordDef InWrongWordDef
        {
            get
            {
                return _InWrongWordDef;
            }
            // The value must be non-null because its members are read. Clearing first means a
            // reassignment replaces the columns instead of adding to them.
            set
            {
                _InWrongWordDef = value;
                this.SubItems.Clear();
                this.Text = _InWrongWordDef.WrongWord;
                this.SubItems.Add(_InWrongWordDef.CorrectWord);
            }
        }

        public WordListViewItem(WrongWordDef wrongWord)
        {
            InWrongWordDef = wrongWord;
        }
    }
}
