/*
 * Wizard page for choosing how delimited text is split: delimiter checkboxes, an optional other
 * character, the consecutive-delimiters option and the column count. OnShow takes the CsvReader
 * and CsvDefinition from the owner, fills the controls from the definition and previews. Every
 * control change calls Preview, which pushes the current settings to the reader and shows the
 * header plus up to three lines. The reader can report a new column count through
 * ColumCountChanged, and _SkipColumnCountPreview keeps that update from starting another preview.
 * OnNext copies the settings into the CsvDefinition.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Wizard;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet.Gui
{
    [HelpAttribute(108, "MTMultiTerm_Convert_Wizard_Specify_Data_Delimiters")]
    internal class DelimiterPluginPage : WizardPage
    {
        #region Constructor
        public DelimiterPluginPage(SpreadSheetToMtiX parent)
        {
            this.parent = parent;
            InitializeComponent();

            Garletor.MultiTerm.Convert.Utility.Localization.AddLocalizableForm(this);
        }
        #endregion

        #region Init
        public override void Init()
        {
            base.Init();

            Title = Garletor.MultiTerm.Convert.Utility.Localization.GetString("delimiterPageTitle");
            Description = Garletor.MultiTerm.Convert.Utility.Localization.GetString("delimiterPageDescription");
        }
        #endregion

        #region OnShow
        public override void OnShow()
        {
            base.OnShow();

            reader = (CsvReader)parent.Reader;

            // The handler is attached on each show; it mirrors column counts reported by the
            // reader into columnCount.
            reader.ColumCountChanged += new CsvReader.ColumCountChangedHandler(reader_ColumCountChanged);

            CsvDefinition d = (CsvDefinition)parent.Definition;

            SetSeparators(d.Separators);
            // Maximum is raised first because NumericUpDown rejects a Value above its Maximum; a
            // definition with 150 columns lifts the default maximum of 100 to 150.
            if (d.ColumnCount > columnCount.Maximum) columnCount.Maximum = d.ColumnCount;
            // These assignments may raise ValueChanged or CheckedChanged and preview early; the
            // explicit Preview below covers the case where neither value changed.
            columnCount.Value = d.ColumnCount;
            concesutiveCheck.Checked = d.ConsecutiveAsOne;

            Preview();
        }

        #region reader_ColumCountChanged
        /// <summary>
        /// The flag stops columnCount_ValueChanged from calling Preview while the control is
        /// updated, and is cleared afterwards.
        /// </summary>
        private void reader_ColumCountChanged(int columns)
        {
            _SkipColumnCountPreview = true;
            if (columns > columnCount.Maximum) columnCount.Maximum = columns;
            columnCount.Value = columns;
            _SkipColumnCountPreview = false;
        }
        #endregion
        #endregion

        #region OnNext
        public override bool OnNext()
        {
            char[] seps = GetSeparators();

            CsvDefinition d = (CsvDefinition)parent.Definition;
            // Separators are stored in the order GetSeparators builds them, which SetSeparators
            // depends on when the page is shown again.
            d.Separators = seps;
            d.ColumnCount = (int)columnCount.Value;
            d.ConsecutiveAsOne = concesutiveCheck.Checked;

            return true;
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.previewGroup = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.previewList = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.delimiterGroup = new System.Windows.Forms.GroupBox();
            this.otherText = new System.Windows.Forms.TextBox();
            this.otherCheck = new System.Windows.Forms.CheckBox();
            this.spaceCheck = new System.Windows.Forms.CheckBox();
            this.commaCheck = new System.Windows.Forms.CheckBox();
            this.semicolonCheck = new System.Windows.Forms.CheckBox();
            this.tabCheck = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.concesutiveCheck = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.columnCount = new System.Windows.Forms.NumericUpDown();
            this.previewGroup.SuspendLayout();
            this.panel3.SuspendLayout();
            this.delimiterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnCount)).BeginInit();
            this.SuspendLayout();
            //
            // previewGroup
            //
            this.previewGroup.Controls.Add(this.panel3);
            this.previewGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.previewGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.previewGroup.Location = new System.Drawing.Point(14, 126);
            this.previewGroup.Name = "previewGroup";
            this.previewGroup.Size = new System.Drawing.Size(572, 152);
            this.previewGroup.TabIndex = 0;
            this.previewGroup.TabStop = false;
            this.previewGroup.Text = "Data &preview";
            //
            // panel3
            //
            this.panel3.Controls.Add(this.previewList);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 16);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(7);
            this.panel3.Size = new System.Drawing.Size(566, 133);
            this.panel3.TabIndex = 0;
            //
            // previewList
            //
            this.previewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewList.Location = new System.Drawing.Point(7, 7);
            this.previewList.Name = "previewList";
            this.previewList.Size = new System.Drawing.Size(552, 119);
            this.previewList.TabIndex = 0;
            this.previewList.UseCompatibleStateImageBehavior = false;
            this.previewList.View = System.Windows.Forms.View.Details;
            //
            // panel1
            //
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(14, 118);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(572, 8);
            this.panel1.TabIndex = 1;
            //
            // delimiterGroup
            //
            this.delimiterGroup.Controls.Add(this.otherText);
            this.delimiterGroup.Controls.Add(this.otherCheck);
            this.delimiterGroup.Controls.Add(this.spaceCheck);
            this.delimiterGroup.Controls.Add(this.commaCheck);
            this.delimiterGroup.Controls.Add(this.semicolonCheck);
            this.delimiterGroup.Controls.Add(this.tabCheck);
            this.delimiterGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.delimiterGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.delimiterGroup.Location = new System.Drawing.Point(14, 7);
            this.delimiterGroup.Name = "delimiterGroup";
            this.delimiterGroup.Size = new System.Drawing.Size(274, 111);
            this.delimiterGroup.TabIndex = 2;
            this.delimiterGroup.TabStop = false;
            this.delimiterGroup.Text = "Delimiters:";
            //
            // otherText
            //
            this.otherText.Location = new System.Drawing.Point(152, 72);
            this.otherText.MaxLength = 1;
            this.otherText.Name = "otherText";
            this.otherText.Size = new System.Drawing.Size(24, 20);
            this.otherText.TabIndex = 5;
            this.otherText.TextChanged += new System.EventHandler(this.otherText_TextChanged);
            //
            // otherCheck
            //
            this.otherCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.otherCheck.Location = new System.Drawing.Point(96, 72);
            this.otherCheck.Name = "otherCheck";
            this.otherCheck.Size = new System.Drawing.Size(56, 24);
            this.otherCheck.TabIndex = 4;
            this.otherCheck.Text = "&Other";
            this.otherCheck.Click += new System.EventHandler(this.tabCheck_Click);
            //
            // spaceCheck
            //
            this.spaceCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.spaceCheck.Location = new System.Drawing.Point(16, 72);
            this.spaceCheck.Name = "spaceCheck";
            this.spaceCheck.Size = new System.Drawing.Size(72, 24);
            this.spaceCheck.TabIndex = 3;
            this.spaceCheck.Text = "&Space";
            this.spaceCheck.Click += new System.EventHandler(this.tabCheck_Click);
            //
            // commaCheck
            //
            this.commaCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.commaCheck.Location = new System.Drawing.Point(192, 24);
            this.commaCheck.Name = "commaCheck";
            this.commaCheck.Size = new System.Drawing.Size(72, 24);
            this.commaCheck.TabIndex = 2;
            this.commaCheck.Text = "&Comma";
            this.commaCheck.Click += new System.EventHandler(this.tabCheck_Click);
            //
            // semicolonCheck
            //
            this.semicolonCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.semicolonCheck.Location = new System.Drawing.Point(96, 24);
            this.semicolonCheck.Name = "semicolonCheck";
            this.semicolonCheck.Size = new System.Drawing.Size(80, 24);
            this.semicolonCheck.TabIndex = 1;
            this.semicolonCheck.Text = "Se&micolon";
            this.semicolonCheck.Click += new System.EventHandler(this.tabCheck_Click);
            //
            // tabCheck
            //
            this.tabCheck.Checked = true;
            this.tabCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tabCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tabCheck.Location = new System.Drawing.Point(16, 24);
            this.tabCheck.Name = "tabCheck";
            this.tabCheck.Size = new System.Drawing.Size(72, 24);
            this.tabCheck.TabIndex = 0;
            this.tabCheck.Text = "&Tab";
            this.tabCheck.Click += new System.EventHandler(this.tabCheck_Click);
            //
            // panel2
            //
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(288, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(10, 111);
            this.panel2.TabIndex = 3;
            //
            // concesutiveCheck
            //
            this.concesutiveCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.concesutiveCheck.Location = new System.Drawing.Point(304, 16);
            this.concesutiveCheck.Name = "concesutiveCheck";
            this.concesutiveCheck.Size = new System.Drawing.Size(272, 24);
            this.concesutiveCheck.TabIndex = 4;
            this.concesutiveCheck.Text = "T&reat consecutive delimiters as one";
            this.concesutiveCheck.CheckedChanged += new System.EventHandler(this.concesutiveCheck_CheckedChanged);
            //
            // label1
            //
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(304, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Co&lumn number:";
            //
            // columnCount
            //
            this.columnCount.Location = new System.Drawing.Point(456, 44);
            this.columnCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.columnCount.Name = "columnCount";
            this.columnCount.Size = new System.Drawing.Size(56, 20);
            this.columnCount.TabIndex = 6;
            this.columnCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.columnCount.ValueChanged += new System.EventHandler(this.columnCount_ValueChanged);
            //
            // DelimiterPluginPage
            //
            this.Controls.Add(this.columnCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.concesutiveCheck);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.delimiterGroup);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.previewGroup);
            this.Name = "DelimiterPluginPage";
            this.Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
            this.Size = new System.Drawing.Size(600, 285);
            this.previewGroup.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.delimiterGroup.ResumeLayout(false);
            this.delimiterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnCount)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Controls
        private System.Windows.Forms.GroupBox previewGroup;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox delimiterGroup;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox concesutiveCheck;
        private System.Windows.Forms.CheckBox tabCheck;
        private System.Windows.Forms.CheckBox semicolonCheck;
        private System.Windows.Forms.CheckBox commaCheck;
        private System.Windows.Forms.CheckBox otherCheck;
        private System.Windows.Forms.CheckBox spaceCheck;
        private System.Windows.Forms.TextBox otherText;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListView previewList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown columnCount;
        #endregion

        #region Data
        private SpreadSheetToMtiX parent;
        private CsvReader reader;

        /// <summary>
        /// Settings go to the reader before reading so the header and rows reflect the current
        /// controls. Clear drops columns as well as items, so CreateColumns rebuilds them from the
        /// header.
        /// </summary>
        private void Preview()
        {
            char[] seps = GetSeparators();

            reader.Separator = seps;
            reader.ColumnCount = (int)columnCount.Value;
            reader.ConsecutiveAsOne = concesutiveCheck.Checked;

            previewList.Clear();

            string[] fields = reader.GetHeaderFields();

            CreateColumns(fields);

            // get next 3 lines
            for (int i = 0; i < 3; i++)
            {
                fields = reader.GetNextLine();
                // A null line is skipped, so fewer than three rows appear when the data runs out.
                if (fields == null) continue;
                ShowFields(fields);
            }
        }

        private void CreateColumns(string[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                System.Windows.Forms.ColumnHeader c = new System.Windows.Forms.ColumnHeader();
                c.Text = fields[i];
                c.Width = 100;
                previewList.Columns.Add(c);
            }
        }

        private void ShowFields(string[] fields)
        {
            System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem(fields);
            previewList.Items.Add(lvi);
        }

        /// <summary>
        /// Shared by all five delimiter checkboxes. RespectCurrentColums is false only while this
        /// preview runs and is set back to true afterwards.
        /// </summary>
        private void tabCheck_Click(object sender, System.EventArgs e)
        {
            reader.RespectCurrentColums = false;
            Preview();
            reader.RespectCurrentColums = true;
        }

        private void otherText_TextChanged(object sender, System.EventArgs e)
        {
            Preview();
        }

        private void columnCount_ValueChanged(object sender, System.EventArgs e)
        {
            if (_SkipColumnCountPreview) return;
            Preview();
        }

        private void concesutiveCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// count tallies the standard separators found; an extra entry is taken as the other
        /// character at position count. For {'\t', '|'} tab gives count 1, and 1 &lt; 2, so Other
        /// is checked with '|'. This relies on the other character following the standard ones, as
        /// GetSeparators writes it.
        /// </summary>
        private void SetSeparators(char[] seps)
        {
            int count = 0;

            tabCheck.Checked = IsInSet('\t', seps, ref count);
            semicolonCheck.Checked = IsInSet(';', seps, ref count);
            commaCheck.Checked = IsInSet(',', seps, ref count);
            spaceCheck.Checked = IsInSet(' ', seps, ref count);

            if (count < seps.Length)
            {
                otherCheck.Checked = true;
                otherText.Text = new string(seps[count], 1);
            }
            else
            {
                otherCheck.Checked = false;
            }
        }

        /// <summary>
        /// count rises at most once per call, on the first match.
        /// </summary>
        private bool IsInSet(char sep, char[] seps, ref int count)
        {
            for (int i = 0; i < seps.Length; i++)
            {
                if (sep == seps[i])
                {
                    count++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Order is tab, semicolon, comma, space, then other. The other character is taken only
        /// when checked and non-blank after trimming, so a space typed there is ignored.
        /// </summary>
        private char[] GetSeparators()
        {
            System.Collections.ArrayList seps = new System.Collections.ArrayList();

            if (tabCheck.Checked) seps.Add('\t');
            if (semicolonCheck.Checked) seps.Add(';');
            if (commaCheck.Checked) seps.Add(',');
            if (spaceCheck.Checked) seps.Add(' ');
            if (otherCheck.Checked && otherText.Text.Trim() != "") seps.Add(otherText.Text[0]);

            return (char[])seps.ToArray(typeof(char));
        }
        #endregion


        /// <summary>
        /// True only while reader_ColumCountChanged updates columnCount.
        /// </summary>
        private bool _SkipColumnCountPreview = false;
    }
}
