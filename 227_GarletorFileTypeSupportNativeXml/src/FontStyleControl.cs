/*
 * Groups four tri-state style pickers (bold, italic, strikethrough, underline) and a text position
 * list into one panel, loading values from formatting items and reading them back as FontStyleEnum
 * and TextPosition.SuperSub. Each child picker's OnFontChange and the position list's
 * SelectedIndexChanged all go to styleBoxes_SelectedIndexChanged, which raises this control's
 * single OnFontChange. Positions are mapped by list index, so the order Normal, Superscript,
 * Subscript, Hidden in SetTextPosition and Position must stay in step with the item order of the
 * position list.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Formatting;
namespace Garletor.FileTypeSupport.Native.Xml
{
    public partial class FontStyleControl : UserControl
    {
        public delegate void FontChange();

        public event Garletor.FileTypeSupport.Native.Xml.FontStyleControl.FontChange OnFontChange;
        /// <summary>
        /// Public constructor
        /// </summary>
        public FontStyleControl()
        {
            InitializeComponent();

            //Initialize the properties
            positionBox.SelectedIndex = 0;
            // The children are hooked up only after InitializeComponent has set them to Inherit
            // and the position list has been set to index 0, and before any outside handler can be
            // attached, so construction raises no outside OnFontChange.
            boldSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
            italicSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
            underlineSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
            strikethroughSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
        }

        /// <summary>
        /// Sets the bold value
        /// </summary>
        /// <param name="item"></param>
        public void SetBold(Bold item)
        {
            // A stored Bold becomes Activate or Deactivate; Inherit is never set from an item,
            // only by the initial state or by the user. If the selection changes, the child
            // picker's event carries it on to OnFontChange.
            boldSelectionBox.Selection = item.Value ? FontStyleEnum.Activate : FontStyleEnum.Deactivate;
        }

        /// <summary>
        /// Sets italic value
        /// </summary>
        /// <param name="item"></param>
        public void SetItalic(Italic item)
        {
            italicSelectionBox.Selection = item.Value ? FontStyleEnum.Activate : FontStyleEnum.Deactivate;
        }

        /// <summary>
        /// Sets underline value
        /// </summary>
        /// <param name="item"></param>
        public void SetUnderline(Underline item)
        {
            underlineSelectionBox.Selection = item.Value ? FontStyleEnum.Activate : FontStyleEnum.Deactivate;
        }

        /// <summary>
        /// Same mapping as SetBold: true gives Activate, false gives Deactivate.
        /// </summary>
        public void SetStrikethrough(Strikethrough item)
        {
            strikethroughSelectionBox.Selection = item.Value ? FontStyleEnum.Activate : FontStyleEnum.Deactivate;
        }

        public void SetTextPosition(TextPosition item)
        {
            // A value outside the four listed cases leaves the position list as it was.
            switch (item.Value)
            {
                case TextPosition.SuperSub.Normal:
                    positionBox.SelectedIndex = 0;
                    break;
                case TextPosition.SuperSub.Superscript:
                    positionBox.SelectedIndex = 1;
                    break;
                case TextPosition.SuperSub.Subscript:
                    positionBox.SelectedIndex = 2;
                    break;
                case TextPosition.SuperSub.Hidden:
                    positionBox.SelectedIndex = 3;
                    break;                
            }
        }

        /// <summary>
        /// Gets bold value
        /// </summary>
        public FontStyleEnum Bold
        {
            // Each style getter passes through its picker's Selection, so Inherit comes back when
            // the picker was left at its initial choice or the user chose it.
            get
            {
                return boldSelectionBox.Selection;
            }
        }

        /// <summary>
        /// Gets italic value
        /// </summary>
        public FontStyleEnum Italic
        {
            get
            {
                return italicSelectionBox.Selection;
            }
        }

        /// <summary>
        /// Gets strikethrough value
        /// </summary>
        public FontStyleEnum Strikethrough
        {
            get
            {
                return strikethroughSelectionBox.Selection;
            }
        }

        /// <summary>
        /// Gets underline value
        /// </summary>
        public FontStyleEnum Underline
        {
            get
            {
                return underlineSelectionBox.Selection;
            }
        }

        /// <summary>
        /// Gets the selected position
        /// </summary>
        public TextPosition.SuperSub Position
        {
            get
            {
                // An index with no case, such as -1 when nothing is selected, reads as Normal.
                switch (positionBox.SelectedIndex)
                {
                    case 0:
                        return TextPosition.SuperSub.Normal;                    
                    case 1:
                        return TextPosition.SuperSub.Superscript;
                    case 2:
                        return TextPosition.SuperSub.Subscript;
                    case 3:
                        return TextPosition.SuperSub.Hidden;
                    default:
                        return TextPosition.SuperSub.Normal;
                }
            }
        }

        private void positionBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.styleBoxes_SelectedIndexChanged();
        }

        /// <summary>
        /// Shared relay for the child pickers and the position list; it raises OnFontChange only
        /// when a handler is attached.
        /// </summary>
        public void styleBoxes_SelectedIndexChanged()
        {
            if (OnFontChange != null)
            {
                OnFontChange();
            }
        }
    }
}
