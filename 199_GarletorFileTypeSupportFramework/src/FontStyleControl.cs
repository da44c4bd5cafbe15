/*
 * Lets the user choose per-property font formatting. Four FontStyleSelectionControl boxes give a
 * three-way Inherit/Activate/Deactivate choice for bold, italic, underline and strikethrough, and
 * two drop-down lists hold text position and direction. SetFontStyleProperties loads one named
 * formatting value at a time into the matching control, and ResetAll returns every control to its
 * first entry. The read-only properties turn the current selections back into enum values. A
 * change in a style box or in the position list is relayed through styleBoxes_SelectedIndexChanged
 * to this control's OnFontChange event, so callers can react to edits.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    /// <summary>
    /// Control that allows the selection of font properties, bold, italic, underline, strikethrough and position
    /// </summary>
    public class FontStyleControl : System.Windows.Forms.UserControl
    {
        #region Fields

        /// <summary>
        /// Event that is fired upon change
        /// </summary>
        public event FontChange OnFontChange;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private FontStyleSelectionControl underlineSelectionBox;
        private FontStyleSelectionControl italicSelectionBox;
        private FontStyleSelectionControl strikethroughSelectionBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox positionBox;
        private FontStyleSelectionControl boldSelectionBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox _directionalityBox;
        
        #endregion

        /// <summary>
        /// Delegate that handles the setting of a font
        /// </summary>
        public delegate void FontChange();

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public FontStyleControl()
        {
            // InitializeComponent must run first: it fills the combo boxes from resources, and
            // setting SelectedIndex on an empty list throws ArgumentOutOfRangeException.
            InitializeComponent();

            // Set default font selections
            positionBox.SelectedIndex = 0;
            // Index 0 of each list is its "unset" entry, which the Position and TextDirection
            // getters map to Inherit and NotSpecified.
            _directionalityBox.SelectedIndex = 0;
            
            // Ad event handling for each style box (fires when changes are made)
            boldSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
            // All four style boxes share one relay handler, so a caller of OnFontChange cannot
            // tell which property changed and must re-read the properties.
            italicSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
            underlineSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
            strikethroughSelectionBox.OnFontChange += new FontStyleSelectionControl.FontChange(styleBoxes_SelectedIndexChanged);
        }

        #endregion

        #region Usage Methods

        /// <summary>
        /// Sets the font properties, used when looping through a collection of properties and setting
        /// these panel properties
        /// </summary>
        /// <param name="formattingName">The property (bold, etc.) value to set</param>
        /// <param name="formattingValue">The value for the property name</param>
        public void SetFontStyleProperties(string formattingName, string formattingValue)
        {
            // Unknown formatting names match no case and are ignored. Setting a box here changes
            // its combo index, which raises OnFontChange through the relay chain whenever the
            // index actually changes.
            switch (formattingName)
            {
                // bool.Parse accepts only "True" or "False" (case-insensitive, surrounding
                // whitespace allowed). Any other text throws FormatException, and null throws
                // ArgumentNullException. For example, "true" selects Activate and "False" selects
                // Deactivate.
                case "Bold":
                    // Check if it was bold, set the corresponding stylebox
                    boldSelectionBox.Selection = bool.Parse(formattingValue) ? 
                        FontStyleEnum.Activate : FontStyleEnum.Deactivate;
                    break;
                case "Italic":
                    // Check if it was italic, set the corresponding stylebox
                    italicSelectionBox.Selection = bool.Parse(formattingValue) ? 
                        FontStyleEnum.Activate : FontStyleEnum.Deactivate;
                    break;
                case "Underline":
                    // Check if it was underline, set the corresponding stylebox
                    underlineSelectionBox.Selection = bool.Parse(formattingValue) ? 
                        FontStyleEnum.Activate : FontStyleEnum.Deactivate;
                    break;
                case "Strikethrough":
                    // Check if it was strikethrough, set the corresponding stylebox
                    strikethroughSelectionBox.Selection = bool.Parse(formattingValue) ? 
                        FontStyleEnum.Activate : FontStyleEnum.Deactivate;
                    break;
                // The value is compared with the names of the SuperSub members. "Superscript"
                // gives index 2 and "Subscript" gives index 3, which the Position getter maps back
                // to Superscript and Subscript. Any other text selects index 1, Normal, so this
                // path never selects index 0, Inherit.
                case "TextPosition":
                    // Check if it is a superscript or subscript
                    if (formattingValue == TextPosition.SuperSub.Superscript.ToString())
                    {
                        positionBox.SelectedIndex = 2;
                    }
                    else if (formattingValue == TextPosition.SuperSub.Subscript.ToString())
                    {
                        positionBox.SelectedIndex = 3;
                    }
                    else
                    {
                        positionBox.SelectedIndex = 1;
                    }
                    break;
                case "TextDirection":
                    // Check text direction
                    _directionalityBox.SelectedIndex = formattingValue == Direction.RightToLeft.ToString() ? 2 : 1;
                    break;
            }
        }

        /// <summary>
        /// Resets all the controls 
        /// </summary>
        public void ResetAll()
        {
            // Reset the style selections
            boldSelectionBox.Selection = FontStyleEnum.Inherit;
            // Inherit maps to combo index 0 in each box, so a box that was already at Inherit does
            // not raise a change.
            italicSelectionBox.Selection = FontStyleEnum.Inherit;
            underlineSelectionBox.Selection = FontStyleEnum.Inherit;
            strikethroughSelectionBox.Selection = FontStyleEnum.Inherit;

            // Resets the position
            positionBox.SelectedIndex = 0;
            // Index 0 is the unset entry; TextDirection reads it as NotSpecified.
            _directionalityBox.SelectedIndex = 0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The bold property
        /// </summary>
        public FontStyleEnum Bold
        {
            // The value is read live from the box's combo index, so it reflects user edits without
            // any caching.
            get { return boldSelectionBox.Selection; }
        }

        /// <summary>
        /// The italic property
        /// </summary>
        public FontStyleEnum Italic
        {
            get { return italicSelectionBox.Selection; }
        }

        /// <summary>
        /// The strikethrough property
        /// </summary>
        public FontStyleEnum Strikethrough
        {
            get { return strikethroughSelectionBox.Selection; }
        }

        /// <summary>
        /// The underline property
        /// </summary>
        public FontStyleEnum Underline
        {
            get { return underlineSelectionBox.Selection; }
        }

        /// <summary>
        /// The position property
        /// </summary>
        public TextPositionEnum Position
        {
            get
            {
                // The index order must match the item order loaded from resources: 0 unset, 1
                // normal, 2 superscript, 3 subscript. Any other index, including -1, falls to
                // Inherit.
                switch (positionBox.SelectedIndex)
                {
                    case 1:
                        return TextPositionEnum.Normal;
                    case 2:
                        return TextPositionEnum.Superscript;
                    case 3:
                        return TextPositionEnum.Subscript;
                    default:
                        return TextPositionEnum.Inherit;
                }
            }
        }
        
        /// <summary>
        /// The directionality property
        /// </summary>
        public Direction TextDirection
        {
            get
            {
                // Index 0, or -1 when nothing is selected, yields NotSpecified.
                switch(_directionalityBox.SelectedIndex)
                {
                    case 1:
                        return(Direction.LeftToRight);
                    case 2:
                        return (Direction.RightToLeft);
                    default:
                        return (Direction.NotSpecified);
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Event handles change in position combo box
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">EventArgs</param>
        private void positionBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Position changes are funnelled into the same relay as the style boxes, so one
            // OnFontChange subscriber sees both kinds of edit.
            styleBoxes_SelectedIndexChanged();
        }

        /// <summary>
        /// Event handling of a bold, italic, strikethrough or underline box changed
        /// </summary>
        public void styleBoxes_SelectedIndexChanged()
        {
            // Fire event if not null
            if (OnFontChange != null)
                OnFontChange();
        }
      #endregion


        #region Wizard generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released when disposing is true. The base class still
            // runs in both cases.
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontStyleControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.strikethroughSelectionBox = new Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleSelectionControl();
            this.italicSelectionBox = new Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleSelectionControl();
            this.label5 = new System.Windows.Forms.Label();
            this.positionBox = new System.Windows.Forms.ComboBox();
            this.boldSelectionBox = new Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleSelectionControl();
            this.underlineSelectionBox = new Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleSelectionControl();
            this.label6 = new System.Windows.Forms.Label();
            this._directionalityBox = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.strikethroughSelectionBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.italicSelectionBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.positionBox, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.boldSelectionBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.underlineSelectionBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this._directionalityBox, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // strikethroughSelectionBox
            // 
            resources.ApplyResources(this.strikethroughSelectionBox, "strikethroughSelectionBox");
            this.strikethroughSelectionBox.Name = "strikethroughSelectionBox";
            this.strikethroughSelectionBox.Selection = Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleEnum.Inherit;
            // 
            // italicSelectionBox
            // 
            resources.ApplyResources(this.italicSelectionBox, "italicSelectionBox");
            this.italicSelectionBox.Name = "italicSelectionBox";
            this.italicSelectionBox.Selection = Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleEnum.Inherit;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // positionBox
            // 
            resources.ApplyResources(this.positionBox, "positionBox");
            this.positionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.positionBox.FormattingEnabled = true;
            this.positionBox.Items.AddRange(new object[] {
            resources.GetString("positionBox.Items"),
            resources.GetString("positionBox.Items1"),
            resources.GetString("positionBox.Items2"),
            resources.GetString("positionBox.Items3")});
            this.positionBox.Name = "positionBox";
            this.positionBox.SelectedIndexChanged += new System.EventHandler(this.positionBox_SelectedIndexChanged);
            // 
            // boldSelectionBox
            // 
            resources.ApplyResources(this.boldSelectionBox, "boldSelectionBox");
            this.boldSelectionBox.Name = "boldSelectionBox";
            this.boldSelectionBox.Selection = Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleEnum.Inherit;
            // 
            // underlineSelectionBox
            // 
            resources.ApplyResources(this.underlineSelectionBox, "underlineSelectionBox");
            this.underlineSelectionBox.Name = "underlineSelectionBox";
            this.underlineSelectionBox.Selection = Garletor.FileTypeSupport.Framework.AdministrationUI.FontStyleEnum.Inherit;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // _directionalityBox
            // 
            resources.ApplyResources(this._directionalityBox, "_directionalityBox");
            this._directionalityBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._directionalityBox.FormattingEnabled = true;
            this._directionalityBox.Items.AddRange(new object[] {
            resources.GetString("_directionalityBox.Items"),
            resources.GetString("_directionalityBox.Items1"),
            resources.GetString("_directionalityBox.Items2")});
            this._directionalityBox.Name = "_directionalityBox";
            // 
            // FontStyleControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FontStyleControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
