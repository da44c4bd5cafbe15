/*
 * Dialog for adding or editing a quality-assessment category and choosing its optional parent. The
 * caller fills it through properties: ExistingCategories and Id each rebuild the parent
 * candidates, reload the parent combo box and reselect the stored parent. ExistingCategories must
 * be set before Id, because the Id setter walks _existingCategories. When the dialog closes with
 * OK, FormClosing rejects an empty name or a name that clashes with a sibling, using
 * GetCategorySiblings. The description box turns its vertical scrollbar on or off whenever its
 * text or size changes.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using ListItem = System.Web.UI.WebControls.ListItem;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings
{
    internal class CategoryEditForm : Form
    {
        /// <summary>
        /// Maps id to name for the top-level categories that may become the parent, leaving out the
        /// category being edited. Rebuilt whenever ExistingCategories or Id is set.
        /// </summary>
        private Dictionary<Guid, string> _parentCategoryCandidates;
        /// <summary>
        /// Top-level entries, each pairing a MainCategory with its SubCategories. Used both for
        /// parent candidates and for the sibling name check.
        /// </summary>
        private List<CategoryEntryItem> _existingCategories;
        /// <summary>
        /// Requested parent, kept apart from the combo so SelectParent can apply it again after the
        /// combo is reloaded. Guid.Empty matches the "None" item.
        /// </summary>
        private Guid _parentCategoryId = Guid.Empty;

        /// <summary>
        /// Id of the category being edited. It stays Guid.Empty in add mode, so no candidate or
        /// sibling is excluded.
        /// </summary>
        private Guid _id;

        private OperationType _opeartionType;

        private IContainer components;
        private Button buttonCancel;
        private Button buttonSave;
        private CheckBox checkBoxAddAnother;
        private Label lblHint;
        private CheckBox checkBoxRequireComment;
        private Label lblDescription;
        private Label lblAbbreviation;
        private Label lblCategory;
        private Label lblFormDescription;
        private Label label_header_hline;
        private ToolTip toolTipHint;
        private PictureBox pictureBoxCategory;
        private PictureBox pictureBoxInfo;
        private Panel panel_header;
        private Panel panel_description;
        private Panel panel_image;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel7;
        private Panel panel19;
        private Panel panel23;
        private Panel panel24;
        private Panel panel11;
        private Panel panel22;
        private Panel panel21;
        private TextBox textBoxDescription;
        private Panel panel9;
        private Panel panel10;
        private Panel panel14;
        private ComboBox comboBoxParent;
        private Label lblSubcategory;
        private Panel panel15;
        private TextBox textBoxCategoryName;
        private TextBox textBoxAbbreviation;
        private Panel panel6;
        private TextBox textBoxHint;
        private Panel panel8;
        private TableLayoutPanel tableLayoutPanel1;

        public CategoryEditForm()
        {
            InitializeComponent();

            //fixed image instead of stretched
            pictureBoxInfo.Image = Garletor.Platform.UI.IconUtil.IconToBitmap(new Icon(ImageResources.information, pictureBoxInfo.Size));
        }

        public string CategoryName
        {
            get { return textBoxCategoryName.Text.Trim(); }
            set { textBoxCategoryName.Text = value.Trim(); }
        }

        public string CategoryAbbreviation
        {
            get { return textBoxAbbreviation.Text.Trim(); }
            set { textBoxAbbreviation.Text = string.IsNullOrEmpty(value) ? string.Empty : value.Trim(); }
        }

        public Guid ParentCategoryId
        {
            get
            {
                Guid parentCategoryId = Guid.Empty;
                if (comboBoxParent.SelectedItem != null)
                {
                    // Reads the parent from the selected ListItem's Value. The "-1" placeholder
                    // does not parse, so TryParse leaves Guid.Empty and the category counts as
                    // root.
                    Guid.TryParse((comboBoxParent.SelectedItem as ListItem).Value, out parentCategoryId);
                }
                return parentCategoryId;
            }
            set
            {
                // Only stores the id and tries to select it. If the combo has no matching item,
                // the current selection is kept.
                _parentCategoryId = value;
                SelectParent();
            }
        }

        public string CategoryDescription
        {
            get { return textBoxDescription.Text.Trim(); }
            set { textBoxDescription.Text = string.IsNullOrEmpty(value) ? string.Empty : value.Trim(); }
        }

        public bool CommentRequired
        {
            get { return checkBoxRequireComment.Checked; }
            set { checkBoxRequireComment.Checked = value; }
        }

        public string CommentHint
        {
            get { return textBoxHint.Text.Trim(); }
            set { textBoxHint.Text = string.IsNullOrEmpty(value) ? string.Empty : value.Trim(); }
        }

        public bool AddAnotherCategory
        {
            get { return checkBoxAddAnother.Checked; }
            set { checkBoxAddAnother.Checked = value; }
        }

        public bool ShowAddAnotherCategoryCheckBox
        {
            get { return checkBoxAddAnother.Visible; }
            set { checkBoxAddAnother.Visible = value; }
        }

        public List<CategoryEntryItem> ExistingCategories
        {
            set
            {
                // Order matters: loading the combo resets the selection to its first item, so
                // SelectParent must run last to restore the requested parent.
                _existingCategories = value;
                GetParentCategoriesCandidates();
                LoadInComboParentCategories();
                SelectParent();
            }
        }

        public Guid Id
        {
            set
            {
                // Changing the id changes which category is excluded from the candidates, so the
                // combo is rebuilt just as for ExistingCategories.
                _id = value;
                GetParentCategoriesCandidates();
                LoadInComboParentCategories();
                SelectParent();
            }
        }

        public OperationType OpeartionType
        {
            get
            {
                return _opeartionType;
            }
            set
            {
                _opeartionType = value;
                // Add gets the plus icon and add title; any other operation type is shown as an
                // edit.
                if (_opeartionType == OperationType.Add)
                {
                    pictureBoxCategory.Image = Garletor.Platform.UI.IconUtil.IconToBitmap(new Icon(ImageResources.elements_tree_plus, pictureBoxCategory.Size));
                    Text = StringResources.CategoryEditForm_AddTitle;
                }
                else
                {
                    pictureBoxCategory.Image = Garletor.Platform.UI.IconUtil.IconToBitmap(new Icon(ImageResources.elements_tree_edit, pictureBoxCategory.Size));
                    Text = StringResources.CategoryEditForm_EditTitle;
                }
            }
        }

        private void CategoryEditForm_Load(object sender, EventArgs e)
        {
            // Handlers are attached here and checked once, so text set through CategoryDescription
            // before the form is shown still gets the right scrollbar state.
            textBoxDescription.SizeChanged += textBoxDescription_SizeChanged;
            textBoxDescription.TextChanged += textBoxDescription_TextChanged;
            CheckApplyVerticalScrollbar(textBoxDescription);
        }

        private void LoadInComboParentCategories()
        {
            this.comboBoxParent.Items.Clear();
            // With no candidates, the combo holds one disabled placeholder whose value "-1" never
            // parses as a Guid.
            if (_parentCategoryCandidates == null || _parentCategoryCandidates.Count == 0)
            {
                comboBoxParent.Items.Add(new ListItem(StringResources.AddEditCategoryDialog_NoCategopryDefinedYet, "-1"));
                comboBoxParent.Enabled = false;
            }
            else
            {
                // "None" comes first with Guid.Empty, so a root category is always selectable; the
                // candidates follow in dictionary enumeration order.
                this.comboBoxParent.Items.Add(new ListItem(StringResources.AddEditCategoryDialog_None, Guid.Empty.ToString()));
                foreach (KeyValuePair<Guid, string> categoryItem in _parentCategoryCandidates)
                {
                    this.comboBoxParent.Items.Add(new ListItem(categoryItem.Value, categoryItem.Key.ToString()));
                }
            }

            // Item 0 is selected in both branches, giving either the placeholder or "None" as the
            // default.
            this.comboBoxParent.SelectedItem = this.comboBoxParent.Items[0];
        }

        private void SelectParent()
        {
            foreach (object item in comboBoxParent.Items)
            {
                ListItem litem = item as ListItem;
                // Compares by string form; the "-1" placeholder never equals a Guid string, so
                // with no candidates the placeholder stays selected.
                if (litem.Value == _parentCategoryId.ToString())
                {
                    comboBoxParent.SelectedItem = item;
                }
            }
        }

        private void CategoryEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is validated, from the Save button or Enter through AcceptButton.
            // Cancel and Escape close without checks.
            if (this.DialogResult == DialogResult.OK)
            {
                if (this.CategoryName == string.Empty)
                {
                    GlobalServices.MessageService.ShowError(StringResources.TranslationQualityAssessment_ErrorText_CategoryNameNotFilledIn, StringResources.TranslationQualityAssessment_ErrorTitle_CategoryNameNotFilledIn);
                    // Cancelling the close keeps the dialog open with the user's input. The
                    // sibling check below still runs, so two messages can appear.
                    e.Cancel = true;
                }
                var siblingNames = this.GetCategorySiblings();
                if (siblingNames != null)
                {
                    // Case-insensitive because both sides are lower-cased invariantly: a new
                    // "Style" under a parent that already has "style" is rejected.
                    if (siblingNames.Contains(this.CategoryName.ToLowerInvariant()))
                    {
                        // show the user an error message
                        GlobalServices.MessageService.ShowError(StringResources.TranslationQualityAssessment_ErrorText_ItemAlreadyExists,
                            StringResources.TranslationQualityAssessment_ErrorTitle_ItemAlreadyExists);
                        e.Cancel = true;
                    }
                }
            }
        }

        private List<string> GetCategorySiblings()
        {
            List<Category> siblings = null;
            // to add or edit a root category, just get all the root categories
            if (this.ParentCategoryId == Guid.Empty)
            {
                // Root siblings are the main categories whose ParentId is Guid.Empty.
                siblings = _existingCategories.Where(ci => ci.MainCategory.ParentId == Guid.Empty).Select(ci => ci.MainCategory).ToList();
            }
            // editing or adding a non-root category, just get the parent category's sub categories
            else
            {
                // First throws if no entry has this id; the combo ids come from the same
                // _existingCategories, so a selected parent is normally found.
                siblings = _existingCategories.First(categoryItem => categoryItem.MainCategory.Id == ParentCategoryId).SubCategories.ToList();
            }

            // when editing a category, the category itself is not one of its siblings
            if (_id != Guid.Empty && siblings != null)
            {
                // Removing the edited category itself lets an edit keep its unchanged name. For
                // example, editing "Fluency" without renaming it is not reported as a duplicate.
                var category = siblings.FirstOrDefault(c => c.Id == _id);
                if (category != null)
                {
                    siblings.Remove(category);
                }
            }

            if (siblings == null)
            {
                return null;
            }
            // Names are lower-cased here so the caller can compare with Contains.
            return siblings.Select(c => c.Name.ToLowerInvariant()).ToList();
        }

        private void GetParentCategoriesCandidates()
        {
            // Starts from an empty dictionary each time; Add throws if two main categories share
            // an Id.
            _parentCategoryCandidates = new Dictionary<Guid, string>();

            foreach (CategoryEntryItem categoryEntryItem in _existingCategories)
            {
                Category category = categoryEntryItem.MainCategory;
                //candidates as parent cannot be itself
                if (category.Id != _id)
                {
                    _parentCategoryCandidates.Add(category.Id, category.Name);
                }
            }
        }

        private void pictureBoxInfo_MouseHover(object sender, EventArgs e)
        {

            // The tooltip text is read from the form's resources on each hover. The point is an
            // offset in pixels from pictureBoxInfo, placing the tip up and to the left of the
            // icon.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CategoryEditForm));
            // Define the ToolTip for the infobutton.
            toolTipHint.Show(resources.GetString("pictureBoxInfo.ToolTip"), pictureBoxInfo, new Point(-370, -55));
        }

        private void pictureBoxInfo_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip shown on hover as soon as the pointer leaves the icon.
            toolTipHint.Hide(pictureBoxInfo);
        }

        private void textBoxDescription_SizeChanged(object sender, EventArgs e)
        {
            this.CheckApplyVerticalScrollbar(sender as TextBox);
        }

        private void textBoxDescription_TextChanged(object sender, EventArgs e)
        {
            this.CheckApplyVerticalScrollbar(sender as TextBox);
        }

        private void CheckApplyVerticalScrollbar(TextBox textBox)
        {
            try
            {
                var proposedSize = new Size(textBox.Width, textBox.Height);
                var flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
                // Measures the text wrapped at the box's current width with TextBox wrapping
                // rules, so the height matches what the box would display.
                var textSize = TextRenderer.MeasureText(textBox.Text, textBox.Font, proposedSize, flags);
                // The scrollbar appears only when the wrapped text is taller than the box, and is
                // removed again once it fits.
                textBox.ScrollBars = textSize.Height > textBox.Height ? ScrollBars.Vertical : ScrollBars.None;
            }
            catch (Win32Exception ex)
            {
                // A measuring failure is only written to the console; the scrollbar setting stays
                // as it was.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Disposes the component container, which owns toolTipHint, then the form's own controls
        /// through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and applies localized text, sizes and positions from the form's
        /// resources. Save carries DialogResult.OK and is the AcceptButton; Cancel carries
        /// DialogResult.Cancel and is the CancelButton. These are the results FormClosing tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CategoryEditForm));
            this.buttonCancel = new Button();
            this.buttonSave = new Button();
            this.checkBoxAddAnother = new CheckBox();
            this.lblHint = new Label();
            this.checkBoxRequireComment = new CheckBox();
            this.lblDescription = new Label();
            this.lblAbbreviation = new Label();
            this.lblCategory = new Label();
            this.lblFormDescription = new Label();
            this.label_header_hline = new Label();
            this.toolTipHint = new ToolTip(this.components);
            this.pictureBoxInfo = new PictureBox();
            this.pictureBoxCategory = new PictureBox();
            this.panel_header = new Panel();
            this.panel_description = new Panel();
            this.panel_image = new Panel();
            this.panel1 = new Panel();
            this.panel8 = new Panel();
            this.panel2 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel3 = new Panel();
            this.panel22 = new Panel();
            this.panel6 = new Panel();
            this.textBoxHint = new TextBox();
            this.panel21 = new Panel();
            this.panel19 = new Panel();
            this.panel23 = new Panel();
            this.panel24 = new Panel();
            this.textBoxDescription = new TextBox();
            this.panel9 = new Panel();
            this.panel10 = new Panel();
            this.panel14 = new Panel();
            this.comboBoxParent = new ComboBox();
            this.lblSubcategory = new Label();
            this.panel15 = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel11 = new Panel();
            this.textBoxCategoryName = new TextBox();
            this.panel7 = new Panel();
            this.textBoxAbbreviation = new TextBox();
            ((ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxCategory)).BeginInit();
            this.panel_header.SuspendLayout();
            this.panel_description.SuspendLayout();
            this.panel_image.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxAddAnother
            // 
            resources.ApplyResources(this.checkBoxAddAnother, "checkBoxAddAnother");
            this.checkBoxAddAnother.Name = "checkBoxAddAnother";
            this.checkBoxAddAnother.UseVisualStyleBackColor = true;
            // 
            // lblHint
            // 
            resources.ApplyResources(this.lblHint, "lblHint");
            this.lblHint.Name = "lblHint";
            // 
            // checkBoxRequireComment
            // 
            resources.ApplyResources(this.checkBoxRequireComment, "checkBoxRequireComment");
            this.checkBoxRequireComment.Name = "checkBoxRequireComment";
            this.checkBoxRequireComment.UseVisualStyleBackColor = true;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblAbbreviation
            // 
            resources.ApplyResources(this.lblAbbreviation, "lblAbbreviation");
            this.lblAbbreviation.Name = "lblAbbreviation";
            // 
            // lblCategory
            // 
            resources.ApplyResources(this.lblCategory, "lblCategory");
            this.lblCategory.Name = "lblCategory";
            // 
            // lblFormDescription
            // 
            resources.ApplyResources(this.lblFormDescription, "lblFormDescription");
            this.lblFormDescription.Name = "lblFormDescription";
            // 
            // label_header_hline
            // 
            this.label_header_hline.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_header_hline, "label_header_hline");
            this.label_header_hline.Name = "label_header_hline";
            // 
            // pictureBoxInfo
            // 
            resources.ApplyResources(this.pictureBoxInfo, "pictureBoxInfo");
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.TabStop = false;
            this.toolTipHint.SetToolTip(this.pictureBoxInfo, resources.GetString("pictureBoxInfo.ToolTip"));
            this.pictureBoxInfo.MouseLeave += new EventHandler(this.pictureBoxInfo_MouseLeave);
            this.pictureBoxInfo.MouseHover += new EventHandler(this.pictureBoxInfo_MouseHover);
            // 
            // pictureBoxCategory
            // 
            resources.ApplyResources(this.pictureBoxCategory, "pictureBoxCategory");
            this.pictureBoxCategory.Name = "pictureBoxCategory";
            this.pictureBoxCategory.TabStop = false;
            // 
            // panel_header
            // 
            this.panel_header.Controls.Add(this.panel_description);
            this.panel_header.Controls.Add(this.panel_image);
            this.panel_header.Controls.Add(this.label_header_hline);
            resources.ApplyResources(this.panel_header, "panel_header");
            this.panel_header.Name = "panel_header";
            // 
            // panel_description
            // 
            this.panel_description.Controls.Add(this.lblFormDescription);
            resources.ApplyResources(this.panel_description, "panel_description");
            this.panel_description.Name = "panel_description";
            // 
            // panel_image
            // 
            this.panel_image.Controls.Add(this.pictureBoxCategory);
            resources.ApplyResources(this.panel_image, "panel_image");
            this.panel_image.Name = "panel_image";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.checkBoxAddAnother);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonSave, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel22);
            this.panel3.Controls.Add(this.panel21);
            this.panel3.Controls.Add(this.panel19);
            this.panel3.Controls.Add(this.panel9);
            this.panel3.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.panel6);
            resources.ApplyResources(this.panel22, "panel22");
            this.panel22.Name = "panel22";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.pictureBoxInfo);
            this.panel6.Controls.Add(this.textBoxHint);
            this.panel6.Controls.Add(this.lblHint);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // textBoxHint
            // 
            resources.ApplyResources(this.textBoxHint, "textBoxHint");
            this.textBoxHint.Name = "textBoxHint";
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.checkBoxRequireComment);
            resources.ApplyResources(this.panel21, "panel21");
            this.panel21.Name = "panel21";
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.panel23);
            resources.ApplyResources(this.panel19, "panel19");
            this.panel19.Name = "panel19";
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.panel24);
            resources.ApplyResources(this.panel23, "panel23");
            this.panel23.Name = "panel23";
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.textBoxDescription);
            this.panel24.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.panel24, "panel24");
            this.panel24.Name = "panel24";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.AcceptsReturn = true;
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panel10);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.panel14);
            this.panel10.Controls.Add(this.panel15);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.comboBoxParent);
            this.panel14.Controls.Add(this.lblSubcategory);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            // 
            // comboBoxParent
            // 
            resources.ApplyResources(this.comboBoxParent, "comboBoxParent");
            this.comboBoxParent.FormattingEnabled = true;
            this.comboBoxParent.Name = "comboBoxParent";
            // 
            // lblSubcategory
            // 
            resources.ApplyResources(this.lblSubcategory, "lblSubcategory");
            this.lblSubcategory.Name = "lblSubcategory";
            // 
            // panel15
            // 
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel11);
            this.panel5.Controls.Add(this.panel7);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.textBoxCategoryName);
            this.panel11.Controls.Add(this.lblCategory);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // textBoxCategoryName
            // 
            resources.ApplyResources(this.textBoxCategoryName, "textBoxCategoryName");
            this.textBoxCategoryName.Name = "textBoxCategoryName";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.textBoxAbbreviation);
            this.panel7.Controls.Add(this.lblAbbreviation);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // textBoxAbbreviation
            // 
            resources.ApplyResources(this.textBoxAbbreviation, "textBoxAbbreviation");
            this.textBoxAbbreviation.Name = "textBoxAbbreviation";
            // 
            // CategoryEditForm
            // 
            this.AcceptButton = this.buttonSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel_header);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CategoryEditForm";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.FormClosing += new FormClosingEventHandler(this.CategoryEditForm_FormClosing);
            this.Load += new EventHandler(this.CategoryEditForm_Load);
            ((ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            ((ISupportInitialize)(this.pictureBoxCategory)).EndInit();
            this.panel_header.ResumeLayout(false);
            this.panel_description.ResumeLayout(false);
            this.panel_image.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel21.ResumeLayout(false);
            this.panel21.PerformLayout();
            this.panel19.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
