/*
 * Modal form that hosts a HitListConfigurator editing one IHitListSettings object. The first
 * Settings assignment keeps a clone, which Cancel copies back into that same object in place,
 * while OK keeps the edits; the window is loaded and saved through GuiSettings under the
 * "HitListSettings" key. Save and Load move the serialised XML, per-termbase fields included, to
 * and from a chosen file. Reset restores default values but keeps the termbase field tree with
 * every selection cleared.
 */
using System;
using Garletor.MultiTerm.Client.UI.HitList;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
	public class HitListSettingsDialog : Form
	{
        #region Variables
        /// <summary>
        /// Taken only at the first assignment through Settings; the designer assigns the
        /// configurator directly, so this stays null until a caller sets Settings.
        /// </summary>
        private IHitListSettings _InitialSettings;
		
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private HitListConfigurator hitListConfigurator1;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdLoad;
		private System.Windows.Forms.Button cmdReset;
		#endregion
		#region Constructor

		public HitListSettingsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			GuiSettings.LoadForm(this, "HitListSettings");

		}
		#endregion
		#region Public Properties
		/// <summary>
		/// The getter returns the configurator's live object; because Cancel rolls back by mutating
		/// it, a caller holding this reference sees the restored values.
		/// </summary>
		public IHitListSettings Settings
		{
			set
			{
				hitListConfigurator1.Settings = value;

				if (_InitialSettings == null)
					_InitialSettings = value.Clone();
			}
			get
			{
				return hitListConfigurator1.Settings;
			}
		}

		public bool IsRightToLeft
		{
			get
			{
				return hitListConfigurator1.IsRightToLeft;
			}
			set
			{
				hitListConfigurator1.IsRightToLeft = value;
			}
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// The edited settings are left in place; only the form's state is saved.
		/// </summary>
		private void cmdOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;

			GuiSettings.SaveForm(this, "HitListSettings");

			Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;

			// Set copies the snapshot into the existing object instead of replacing it, so other
			// references to that object see the rollback.
			hitListConfigurator1.Settings.Set(_InitialSettings);

			Close();
		}

		private void HitListSettingsDialog_Resize(object sender, EventArgs e)
		{
			//resize the hitlist config
			hitListConfigurator1.Width = this.ClientRectangle.Width - hitListConfigurator1.Left - 5;
			// Keeps a 5 pixel margin on the right and 40 pixels at the bottom for the button row.
			hitListConfigurator1.Height = this.ClientRectangle.Height - hitListConfigurator1.Top - 40;

			// In right-to-left mode the preview is cleared while resizing and rebuilt once in
			// HitListSettingsDialog_ResizeEnd.
			if (hitListConfigurator1.IsRightToLeft)
				hitListConfigurator1.ClearPreview();
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			// Serialised before the dialog is shown, with termbase fields included; the string is
			// then parsed again and written by XmlDocument.Save.
			string settings = hitListConfigurator1.Settings.Serialise(true);

			var saveFileDialog = new SaveFileDialog();
			GuiSettings.LoadFileDialog(saveFileDialog, "HitListSettings");
			saveFileDialog.Filter = ResourceLibrary.GetString("Filter_SettingsFile");
			if (DialogResult.OK == saveFileDialog.ShowDialog())
			{
				var xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(settings);
				xmlDoc.Save(saveFileDialog.FileName);
				// The file dialog's state is stored only after a confirmed save.
				GuiSettings.SaveFileDialog(saveFileDialog, "HitListSettings");
			}
		}

		private void cmdLoad_Click(object sender, EventArgs e)
		{
			var openFileDialog = new OpenFileDialog();
			GuiSettings.LoadFileDialog(openFileDialog, "HitListSettingsLoad");
			openFileDialog.Filter = ResourceLibrary.GetString("Filter_SettingsFile");
			if (DialogResult.OK == openFileDialog.ShowDialog())
			{
				try
				{
					var xmlDoc = new XmlDocument();
					xmlDoc.Load(openFileDialog.FileName);
					// Saved field trees are applied only to termbases present in the current
					// DisplayFields. Any exception from reading, parsing or applying the file is
					// shown in the message box below.
					hitListConfigurator1.Settings.DeSerialise(xmlDoc.OuterXml);

					GuiSettings.SaveFileDialog(openFileDialog, "HitListSettingsLoad");
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void cmdReset_Click(object sender, EventArgs e)
		{
			XmlDocument prevFields = null;
			if (hitListConfigurator1.Settings != null && hitListConfigurator1.Settings.DisplayFields != null)
				prevFields = (XmlDocument)hitListConfigurator1.Settings.DisplayFields.CloneNode(true);

			// Reset in place and assigned to the configurator directly, so the Cancel snapshot stays the first one.
			// The termbase field tree is kept, but every selection in it is cleared.
			IHitListSettings current = hitListConfigurator1.Settings;
			if (current != null)
				current.Set(new HitListSettings());
			else
				current = new HitListSettings();
			hitListConfigurator1.Settings = current;
			if (prevFields != null)
			{
				// Only attributes equal to "true" are touched; the structure of the tree is kept.
				XmlNodeList nl = prevFields.SelectNodes("//*[@Selected='true']");

				foreach (XmlNode node in nl)
				{
					node.Attributes["Selected"].Value = "false";
				}

				hitListConfigurator1.Settings.DisplayFields = prevFields;
			}
		}

		private void HitListSettingsDialog_ResizeEnd(object sender, EventArgs e)
		{
			if (hitListConfigurator1.IsRightToLeft)
				hitListConfigurator1.UpdatePreview();
		}

        /// <summary>
        /// An F1 keypress over this dialog causes this method to be invoked.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Opens the help topic for this dialog through the global help service.
            GlobalServices.HelpService.ShowContextHelp("MultiTerm_Hitlist_Settings");

            // Marked handled before the base call so the event is not passed on to parent
            // controls.
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
		private void InitializeComponent()
		{
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cmdLoad = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdReset = new System.Windows.Forms.Button();
			this.hitListConfigurator1 = new Garletor.MultiTerm.Client.Terminology.UI.HitListConfigurator();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// resources
			// 
            var resources = new ComponentResourceManager(typeof(HitListSettingsDialog));
			// 
			// cmdOk
			// 
			resources.ApplyResources(this.cmdOk, "cmdOk");
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.UseVisualStyleBackColor = true;
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.cmdReset, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.hitListConfigurator1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cmdLoad, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.cmdCancel, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.cmdOk, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.cmdSave, 2, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// cmdLoad
			// 
			resources.ApplyResources(this.cmdLoad, "cmdLoad");
			this.cmdLoad.Name = "cmdLoad";
			this.cmdLoad.UseVisualStyleBackColor = true;
			this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
			// 
			// cmdSave
			// 
			resources.ApplyResources(this.cmdSave, "cmdSave");
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdReset
			// 
			resources.ApplyResources(this.cmdReset, "cmdReset");
			this.cmdReset.Name = "cmdReset";
			this.cmdReset.UseVisualStyleBackColor = true;
			this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
			// 
			// hitListConfigurator1
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.hitListConfigurator1, 5);
			resources.ApplyResources(this.hitListConfigurator1, "hitListConfigurator1");
			this.hitListConfigurator1.IsRightToLeft = false;
			this.hitListConfigurator1.Name = "hitListConfigurator1";
            var hitListSettings1 = new HitListSettings
                              {
                                  CompactFields = false,
                                  DisplayFields = null,
                                  ExpandFields = false,
                                  FieldColor = Color.Gray,
                                  FieldFont = new Font("Microsoft Sans Serif", 8F),
                                  SettingsGroupName = "HitList Settings",
                                  ShowLanguage = true,
                                  ShowPlusMinus = true,
                                  ShowTermbase = true,
                                  ShowTermFields = true,
                                  ShowTranslation = true,
                                  ShowTranslationFields = true,
                                  TermbaseColor = Color.Maroon,
                                  TermbaseFont = new Font("Microsoft Sans Serif", 7F, FontStyle.Italic),
                                  TermColor = Color.Black,
                                  TermFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold),
                                  TranslationColor = Color.Blue,
                                  TranslationFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold)
                              };
            this.hitListConfigurator1.Settings = hitListSettings1;
            // 
			// HitListSettingsDialog
			// 
			this.AcceptButton = this.cmdOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HitListSettingsDialog";
			this.Resize += new System.EventHandler(this.HitListSettingsDialog_Resize);
			this.ResizeEnd += new System.EventHandler(this.HitListSettingsDialog_ResizeEnd);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
