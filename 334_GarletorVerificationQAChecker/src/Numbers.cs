/*
 * Provides a settings panel with four on/off checks, one each for numbers, times, dates and
 * measurements, and each check is paired with a severity drop-down. The boolean properties read
 * and write each check box's state, and the integer properties read and write the paired
 * drop-down's ErrorNumber. Ticking or clearing a check box turns its drop-down on or off. The
 * drop-downs are built in InitializeComponent and must exist before the constructor passes them to
 * Helper.SetItems.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Garletor.Verification.QAChecker
{
    public class Numbers : UserControl
    {
        /// <summary>
        /// Container for non-control components; the tooltip is created inside it, so disposing it
        /// also disposes the tooltip.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private CheckBox cb_CheckDates;
        private CheckBox cb_CheckTimes;
        private CheckBox cb_CheckNumbers;
        private TableLayoutPanel tableLayoutPanel1;
        private SevDropDown sev_CheckNumbers;
        private SevDropDown sev_CheckTimes;
        private SevDropDown sev_CheckDates;
        private ToolTip tt_Numbers;
        private CheckBox cb_CheckMeasurements;
        private SevDropDown sev_CheckMeasurements;

        /// <summary>
        /// Writing this property raises CheckedChanged only when the value actually changes, so
        /// setting it also enables or disables the paired drop-down.
        /// </summary>
        public bool CheckNumbers
        {
            get { return cb_CheckNumbers.Checked; }
            set { cb_CheckNumbers.Checked = value; }
        }
        public bool CheckTimes
        {
            get { return cb_CheckTimes.Checked; }
            set { cb_CheckTimes.Checked = value; }
        }
        public bool CheckDates
        {
            get { return cb_CheckDates.Checked; }
            set { cb_CheckDates.Checked = value; }
        }
        public bool CheckMeasurements
        {
            get { return cb_CheckMeasurements.Checked; }
            set { cb_CheckMeasurements.Checked = value; }
        }

        /// <summary>
        /// Passes the value straight through to the drop-down's ErrorNumber; the designer sets each
        /// ErrorNumber to -1 before anything else assigns it.
        /// </summary>
        public int sevCheckNumbers
        {
            get { return sev_CheckNumbers.ErrorNumber; }
            set { sev_CheckNumbers.ErrorNumber = value; }
        }
        public int sevCheckTimes
        {
            get { return sev_CheckTimes.ErrorNumber; }
            set { sev_CheckTimes.ErrorNumber = value; }
        }
        public int sevCheckDates
        {
            get { return sev_CheckDates.ErrorNumber; }
            set { sev_CheckDates.ErrorNumber = value; }
        }
        public int sevCheckMeasurements
        {
            get { return sev_CheckMeasurements.ErrorNumber; }
            set { sev_CheckMeasurements.ErrorNumber = value; }
        }

        public Numbers()
        {
            // Must come first, because the SevDropDown fields are null until InitializeComponent
            // creates them.
            InitializeComponent();
            Helper.SetItems(sev_CheckNumbers);
            Helper.SetItems(sev_CheckTimes);
            Helper.SetItems(sev_CheckDates);
            Helper.SetItems(sev_CheckMeasurements);
        }

        /// <summary>
        /// Keeps the severity choice editable only while its check is ticked; the other three
        /// handlers apply the same rule to their own pairs.
        /// </summary>
        private void cb_CheckNumbers_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                sev_CheckNumbers.Enabled = true;
            }
            else
            {
                sev_CheckNumbers.Enabled = false;
            }
        }
        private void cb_CheckTimes_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                sev_CheckTimes.Enabled = true;
            }
            else
            {
                sev_CheckTimes.Enabled = false;
            }
        }
        private void cb_CheckDates_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                sev_CheckDates.Enabled = true;
            }
            else
            {
                sev_CheckDates.Enabled = false;
            }
        }
        private void cb_CheckMeasurements_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                sev_CheckMeasurements.Enabled = true;
            }
            else
            {
                sev_CheckMeasurements.Enabled = false;
            }
        }

        /// <summary>
        /// The child controls are released by base.Dispose, so only the component container needs
        /// disposing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Numbers));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_CheckNumbers = new System.Windows.Forms.CheckBox();
            this.cb_CheckDates = new System.Windows.Forms.CheckBox();
            this.cb_CheckTimes = new System.Windows.Forms.CheckBox();
            this.sev_CheckNumbers = new SevDropDown();
            this.sev_CheckTimes = new SevDropDown();
            this.sev_CheckDates = new SevDropDown();
            this.tt_Numbers = new System.Windows.Forms.ToolTip(this.components);
            this.cb_CheckMeasurements = new System.Windows.Forms.CheckBox();
            this.sev_CheckMeasurements = new SevDropDown();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cb_CheckNumbers, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_CheckDates, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cb_CheckTimes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.sev_CheckNumbers, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.sev_CheckTimes, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.sev_CheckDates, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cb_CheckMeasurements, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.sev_CheckMeasurements, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_CheckNumbers
            // 
            resources.ApplyResources(this.cb_CheckNumbers, "cb_CheckNumbers");
            this.cb_CheckNumbers.Name = "cb_CheckNumbers";
            this.tt_Numbers.SetToolTip(this.cb_CheckNumbers, resources.GetString("cb_CheckNumbers.ToolTip"));
            this.cb_CheckNumbers.UseVisualStyleBackColor = true;
            this.cb_CheckNumbers.CheckedChanged += new System.EventHandler(this.cb_CheckNumbers_CheckedChanged);
            // 
            // cb_CheckDates
            // 
            resources.ApplyResources(this.cb_CheckDates, "cb_CheckDates");
            this.cb_CheckDates.Name = "cb_CheckDates";
            this.tt_Numbers.SetToolTip(this.cb_CheckDates, resources.GetString("cb_CheckDates.ToolTip"));
            this.cb_CheckDates.UseVisualStyleBackColor = true;
            this.cb_CheckDates.CheckedChanged += new System.EventHandler(this.cb_CheckDates_CheckedChanged);
            // 
            // cb_CheckTimes
            // 
            resources.ApplyResources(this.cb_CheckTimes, "cb_CheckTimes");
            this.cb_CheckTimes.Name = "cb_CheckTimes";
            this.tt_Numbers.SetToolTip(this.cb_CheckTimes, resources.GetString("cb_CheckTimes.ToolTip"));
            this.cb_CheckTimes.UseVisualStyleBackColor = true;
            this.cb_CheckTimes.CheckedChanged += new System.EventHandler(this.cb_CheckTimes_CheckedChanged);
            // 
            // sev_CheckNumbers
            // 
            resources.ApplyResources(this.sev_CheckNumbers, "sev_CheckNumbers");
            this.sev_CheckNumbers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_CheckNumbers.ErrorNumber = -1;
            this.sev_CheckNumbers.FormattingEnabled = true;
            this.sev_CheckNumbers.Name = "sev_CheckNumbers";
            this.tt_Numbers.SetToolTip(this.sev_CheckNumbers, resources.GetString("sev_CheckNumbers.ToolTip"));
            // 
            // sev_CheckTimes
            // 
            resources.ApplyResources(this.sev_CheckTimes, "sev_CheckTimes");
            this.sev_CheckTimes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_CheckTimes.ErrorNumber = -1;
            this.sev_CheckTimes.FormattingEnabled = true;
            this.sev_CheckTimes.Name = "sev_CheckTimes";
            this.tt_Numbers.SetToolTip(this.sev_CheckTimes, resources.GetString("sev_CheckTimes.ToolTip"));
            // 
            // sev_CheckDates
            // 
            resources.ApplyResources(this.sev_CheckDates, "sev_CheckDates");
            this.sev_CheckDates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_CheckDates.ErrorNumber = -1;
            this.sev_CheckDates.FormattingEnabled = true;
            this.sev_CheckDates.Name = "sev_CheckDates";
            this.tt_Numbers.SetToolTip(this.sev_CheckDates, resources.GetString("sev_CheckDates.ToolTip"));
            // 
            // tt_Numbers
            // 
            this.tt_Numbers.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tt_Numbers.ToolTipTitle = global::Garletor.Verification.QAChecker.StringResources.ToolTipTitle;
            // 
            // cb_CheckMeasurements
            // 
            resources.ApplyResources(this.cb_CheckMeasurements, "cb_CheckMeasurements");
            this.cb_CheckMeasurements.Name = "cb_CheckMeasurements";
            this.tt_Numbers.SetToolTip(this.cb_CheckMeasurements, resources.GetString("cb_CheckMeasurements.ToolTip"));
            this.cb_CheckMeasurements.UseVisualStyleBackColor = true;
            this.cb_CheckMeasurements.CheckedChanged += new System.EventHandler(this.cb_CheckMeasurements_CheckedChanged);
            // 
            // sev_CheckMeasurements
            // 
            resources.ApplyResources(this.sev_CheckMeasurements, "sev_CheckMeasurements");
            this.sev_CheckMeasurements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sev_CheckMeasurements.ErrorNumber = -1;
            this.sev_CheckMeasurements.FormattingEnabled = true;
            this.sev_CheckMeasurements.Name = "sev_CheckMeasurements";
            this.tt_Numbers.SetToolTip(this.sev_CheckMeasurements, resources.GetString("sev_CheckMeasurements.ToolTip"));
            // 
            // Numbers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "Numbers";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
