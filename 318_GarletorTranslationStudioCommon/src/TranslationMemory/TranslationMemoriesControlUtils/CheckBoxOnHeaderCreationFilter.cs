/*
 * A grid creation filter that draws a check box in the header of the boolean column keyed
 * "IsSelected" and uses it to set that column in all rows at once. After the grid builds a
 * header's child elements, the filter reuses or adds the check box, restores its state from the
 * header's Tag, and removes check boxes from every other header. A click stores the new state in
 * the Tag and raises OnClicked; the handler subscribed in the constructor then writes true or
 * false into that column's cell in each row of the header's rows collection.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    public class CheckBoxOnHeaderCreationFilter : IUIElementCreationFilter
    {
        public delegate void HeaderCheckBoxClickedHandler(object sender, HeaderCheckBoxEventArgs e);
        /// <summary>
        /// The constructor subscribes the class's own handler, so outside subscribers run alongside
        /// the cell update.
        /// </summary>
        public event HeaderCheckBoxClickedHandler OnClicked;

        public CheckBoxOnHeaderCreationFilter()
        {
            this.OnClicked += new HeaderCheckBoxClickedHandler(CheckBoxOnHeaderCreationFilter_HeaderCheckBoxClicked);
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Returning false lets the grid create its default child elements, which
            // AfterCreateChildElements then adjusts.
            return false;
        }
        public void AfterCreateChildElements(UIElement parent)
        {
            // Look for HeaderUIElements instances
            if (parent is HeaderUIElement)
            {
                HeaderBase header = (parent as HeaderUIElement).Header;

                // Add a check box in the header for the IsSelected column
                if (header.Column.DataType == typeof(bool) && header.Column.Key == "IsSelected")
                {
                    // An existing check box is reused so repeated element creation does not stack
                    // new boxes.
                    CheckBoxUIElement checkBox = (CheckBoxUIElement)parent.GetDescendant(typeof(CheckBoxUIElement));

                    if (checkBox == null)
                    {
                        checkBox = new CheckBoxUIElement(parent);
                    }

                    TextUIElement textElement = (TextUIElement)parent.GetDescendant(typeof(TextUIElement));

                    if (textElement == null)
                    {
                        // Without a text element the header is left as is and no check box is
                        // added.
                        return;
                    }

                    ColumnHeader columnHeader = (ColumnHeader)checkBox.GetAncestor(typeof(HeaderUIElement)).GetContext(typeof(ColumnHeader));
                    // The header's Tag keeps the check state across element re-creation: the first
                    // pass seeds Unchecked, later passes copy the stored state onto the check box.
                    if (columnHeader.Tag == null)
                    {
                        columnHeader.Tag = CheckState.Unchecked;
                    }
                    else
                    {
                        checkBox.CheckState = (CheckState)columnHeader.Tag;
                    }
                    checkBox.ElementClick += new UIElementEventHandler(CheckBoxUIElement_ElementClick);
                    parent.ChildElements.Add(checkBox);
                    // The check box sits at (8,0) with size 20 by 20, and the text element is
                    // shrunk to 10 by 10 at the same origin.
                    checkBox.Rect = new System.Drawing.Rectangle(8, 0, 20, 20);
                    textElement.Rect = new System.Drawing.Rectangle(8, 0, 10, 10);
                }
                else // remove the check box from the other columns
                {
                    CheckBoxUIElement checkBox = (CheckBoxUIElement)parent.GetDescendant(typeof(CheckBoxUIElement));

                    if (checkBox != null)
                    {
                        parent.ChildElements.Remove(checkBox);
                        checkBox.Dispose();
                    }
                }
            }
        }

        private void CheckBoxOnHeaderCreationFilter_HeaderCheckBoxClicked(object sender, HeaderCheckBoxEventArgs e)
        {
            if (e.Header.Column.DataType == typeof(bool))
            {
                foreach (UltraGridRow row in e.Rows)
                {
                    // Checked writes true; any other state, including Indeterminate, writes false
                    // into the cell at the column's index.
                    row.Cells[e.Header.Column.Index].Value = (e.CurrentCheckState == CheckState.Checked) ? true : false;
                }
            }
        }

        private void CheckBoxUIElement_ElementClick(object sender, UIElementEventArgs e)
        {
            CheckBoxUIElement checkBox = (CheckBoxUIElement)e.Element;
            ColumnHeader columnHeader = (ColumnHeader)checkBox.GetAncestor(typeof(HeaderUIElement)).GetContext(typeof(ColumnHeader));
            // The Tag is updated before the event fires so a re-created header shows the new
            // state.
            columnHeader.Tag = checkBox.CheckState;

            HeaderUIElement header = checkBox.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
            // The rows to update come from the header's context and are passed to the handler in
            // the event args.
            RowsCollection rows = header.GetContext(typeof(RowsCollection)) as RowsCollection;

            if (OnClicked != null)
            {
                OnClicked(this, new HeaderCheckBoxEventArgs(columnHeader, checkBox.CheckState, rows));
            }
        }
    }
}
