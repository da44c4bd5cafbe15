/*
 * Dialog that lets the user edit an IHitListSettings through a hosted HitListConfigurator, with
 * buttons to accept, cancel, reset to defaults, and save or load the settings as an XML file. The
 * first value given to Settings is cloned, and Cancel copies that snapshot back into whatever
 * settings object the configurator then holds. Form state and the folders used by the file dialogs
 * are kept through a HitListSettingsPersistenceWrapper.
 */
#region Using...
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
#endregion

namespace Garletor.TranslationStudio.Terminology
{
	public class HitListSettingsDialog : Form
	{
        #region Fields

        /// <summary>
        /// Snapshot taken only on the first assignment through Settings; later assignments from
        /// Load or Reset leave it unchanged.
        /// </summary>
        private IHitListSettings _initialSettings;

		private const string HitListSettingsId = "HitListSettings";
		private const string HitListSettingsSaveLocation = "HitListSettings";
		private const string HitListSettingsLoadLocation = "HitListSettingsLoad";
		private readonly HitListSettingsPersistenceWrapper _persistenceWrapper;

        #endregion

        public HitListSettingsDialog()
		{
			InitializeComponent();

			// At this point Settings is the designer-built instance set in InitializeComponent,
			// and that is what the wrapper receives.
			var userSettingsService = GlobalServices.Context.GetService<IUserSettingsService>();
			_persistenceWrapper = new HitListSettingsPersistenceWrapper(userSettingsService,
				                                                        Settings,
				                                                        new PathWrapper());
			_persistenceWrapper.UpdateForm(this, HitListSettingsId);
		}

		public IHitListSettings Settings
		{
			get => hitListConfigurator1.Settings;
            set
            {
                hitListConfigurator1.Settings = value;
                if (_initialSettings == null)
                {
                    _initialSettings = value.Clone();
                }
            }
        }
		private void cmdOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			// Saves the form state under HitListSettingsId; the settings object itself is not
			// stored by this handler.
			_persistenceWrapper.SaveForm(this, HitListSettingsId);
			Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
            // Set copies every property, including a fresh DisplayFields document, from the
            // snapshot into the current settings object.
            Settings.Set(_initialSettings);
			Close();
		}

		private void HitListSettingsDialog_Resize(object sender, EventArgs e)
		{
			// size and layout the children controls
			hitListConfigurator1.Width = ClientRectangle.Width - hitListConfigurator1.Left - 5;
			// Leaves 5 pixels on the right and 40 at the bottom of the client area beyond the
			// configurator.
			hitListConfigurator1.Height = ClientRectangle.Height - hitListConfigurator1.Top - 40;

			// With right-to-left layout the preview is cleared while resizing and rebuilt once by
			// the ResizeEnd handler.
			if (hitListConfigurator1.IsRightToLeft)
			{
				hitListConfigurator1.ClearPreview();
			}
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			// Passing true includes TermbaseFields, so the file carries each termbase's field
			// choices with their localised index names.
			string serial = Settings.Serialise(true);
			var saveFileDialog1 = new SaveFileDialog
			                      	{
                                        InitialDirectory = _persistenceWrapper.GetInitialDirectory(HitListSettingsId),
				                        Filter = StringResources.Filter_SettingsFile
			                      	};
			if (DialogResult.OK == saveFileDialog1.ShowDialog())
			{
				var settingsXml = new XmlDocument();
				settingsXml.LoadXml(serial);
				settingsXml.Save(saveFileDialog1.FileName);
				// The chosen file is recorded under the load key, so a later Load starts in that
				// folder.
				_persistenceWrapper.SaveInitialDirectory(HitListSettingsLoadLocation, saveFileDialog1.FileNames[0]);
			}
		}

		private void cmdLoad_Click(object sender, EventArgs e)
		{
			var openFileDialog1 = new OpenFileDialog
									{
                                        InitialDirectory = _persistenceWrapper.GetInitialDirectory(HitListSettingsLoadLocation),
										Filter = StringResources.Filter_SettingsFile
									};
			if (DialogResult.OK == openFileDialog1.ShowDialog())
			{
				try
				{
					// With no resolver, external references in the loaded file are not fetched.
					var settingsXml = new XmlDocument { XmlResolver = null };
					settingsXml.Load(openFileDialog1.FileName);
					var settings = new HitListSettings();
					// The new instance takes a copy of the current DisplayFields, so TermbaseFields in
					// the file are applied to it.
					settings.DisplayFields = (XmlDocument)Settings?.DisplayFields?.CloneNode(true);
					settings.DeSerialise(settingsXml.OuterXml);
					// Reached only when loading and DeSerialise succeed; on any exception the
					// message is shown and the current settings stay in place.
					Settings = settings;
					_persistenceWrapper.SaveInitialDirectory(HitListSettingsLoadLocation, openFileDialog1.FileNames[0]);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void cmdReset_Click(object sender, EventArgs e)
		{
            XmlDocument displayFields = null;
            if (Settings != null)
                displayFields = Settings.DisplayFields;

			Settings = new HitListSettings();

            if(displayFields != null)
            {
                // Keeps the current DisplayFields document but sets to false every Selected
                // attribute that was true; all other values come from a fresh HitListSettings.
                XmlNodeList nodes = displayFields.SelectNodes("//*[@Selected='true']");
                foreach(XmlNode node in nodes)
                {
                    node.Attributes["Selected"].Value = "false";
                }
                Settings.DisplayFields = displayFields;
            }
		}

		private void HitListSettingsDialog_ResizeEnd(object sender, EventArgs e)
		{
			if (hitListConfigurator1.IsRightToLeft)
			{
				hitListConfigurator1.UpdatePreview();
			}
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			GlobalServices.HelpService.ShowContextHelp("MultiTerm_Hitlist_Settings");
			// The context help topic is shown and the event marked handled before the base call.
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			    // components is not assigned in InitializeComponent, so it may be null here.
			    components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(
                typeof (HitListSettingsDialog));
            HitListSettings hitListSettings1 = new HitListSettings();
            cmdOk = new Button();
            cmdCancel = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            cmdReset = new Button();
            hitListConfigurator1 = new HitListConfigurator();
            cmdLoad = new Button();
            cmdSave = new Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // cmdOk
            // 
            resources.ApplyResources(cmdOk, "cmdOk");
            cmdOk.Name = "cmdOk";
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Name = "cmdCancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += cmdCancel_Click;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(cmdReset, 0, 1);
            tableLayoutPanel1.Controls.Add(hitListConfigurator1, 0, 0);
            tableLayoutPanel1.Controls.Add(cmdLoad, 1, 1);
            tableLayoutPanel1.Controls.Add(cmdCancel, 4, 1);
            tableLayoutPanel1.Controls.Add(cmdOk, 3, 1);
            tableLayoutPanel1.Controls.Add(cmdSave, 2, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cmdReset
            // 
            resources.ApplyResources(cmdReset, "cmdReset");
            cmdReset.Name = "cmdReset";
            cmdReset.UseVisualStyleBackColor = true;
            cmdReset.Click += cmdReset_Click;
            // 
            // hitListConfigurator1
            // 
            tableLayoutPanel1.SetColumnSpan(hitListConfigurator1, 5);
            resources.ApplyResources(hitListConfigurator1, "hitListConfigurator1");
            hitListConfigurator1.IsRightToLeft = false;
            hitListConfigurator1.Name = "hitListConfigurator1";
            hitListSettings1.CompactFields = false;
            hitListSettings1.DisplayFields = null;
            hitListSettings1.ExpandFields = false;
            hitListSettings1.FieldColor = Color.Gray;
            hitListSettings1.FieldFont = new Font(
                "Microsoft Sans Serif", 8F);
            hitListSettings1.SettingsGroupName = "HitListSettings";
            hitListSettings1.ShowLanguage = true;
            hitListSettings1.ShowPlusMinus = true;
            hitListSettings1.ShowTermbase = true;
            hitListSettings1.ShowTermFields = true;
            hitListSettings1.ShowTranslation = true;
            hitListSettings1.ShowTranslationFields = true;
            hitListSettings1.TermbaseColor = Color.Maroon;
            hitListSettings1.TermbaseFont = new Font(
                "Microsoft Sans Serif", 7F, FontStyle.Italic);
            hitListSettings1.TermColor = Color.Black;
            hitListSettings1.TermFont = new Font(
                "Microsoft Sans Serif", 9F, FontStyle.Bold);
            hitListSettings1.TranslationColor = Color.Blue;
            hitListSettings1.TranslationFont = new Font(
                "Microsoft Sans Serif", 9F, FontStyle.Bold);
            hitListSettings1.UserSettingsFoundOnDisk = false;
            hitListConfigurator1.Settings = hitListSettings1;
            // 
            // cmdLoad
            // 
            resources.ApplyResources(cmdLoad, "cmdLoad");
            cmdLoad.Name = "cmdLoad";
            cmdLoad.UseVisualStyleBackColor = true;
            cmdLoad.Click += cmdLoad_Click;
            // 
            // cmdSave
            // 
            resources.ApplyResources(cmdSave, "cmdSave");
            cmdSave.Name = "cmdSave";
            cmdSave.UseVisualStyleBackColor = true;
            cmdSave.Click += cmdSave_Click;
            // 
            // HitListSettingsDialog
            // 
            AcceptButton = cmdOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            Controls.Add(tableLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HitListSettingsDialog";
            ShowIcon = false;
            ResizeEnd += HitListSettingsDialog_ResizeEnd;
            Resize += HitListSettingsDialog_Resize;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
		#endregion

        private IContainer components;

        private HitListConfigurator hitListConfigurator1;
        private Button cmdOk;
        private Button cmdCancel;
        private TableLayoutPanel tableLayoutPanel1;
        private Button cmdSave;
        private Button cmdLoad;
        private Button cmdReset;
	}
}
