/*
 * Implements a wizard page where the user chooses whether a new project starts from a project
 * template or from an existing reference project, with each choice shown in its own grid-backed
 * combo. The host must assign ProjectServer, ProjectTemplates and ReferenceProjects, and OnLoad
 * rejects any that are still null. Changes to the shared IProjectWizardData flow in through three
 * event handlers, and the browse buttons add to the same data. In both cases the server looks up
 * or imports the item, appends it to its array if needed, rebinds the combo and then selects the
 * item. The radio buttons decide which combo and browse button are enabled and which combo's
 * Validating check applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.ProjectConversion;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.ProjectUpgrade;
using Garletor.TranslationStudio.Managers;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	public class ProjectTypeWizardPageControl : UserControl
	{
		private IProjectServer _projectServer;
		private IProjectTemplate[] _templates;
		private IProject[] _projects;

		private IProjectWizardData _data;

		public ProjectTypeWizardPageControl(IProjectWizardData data)
		{
			// The wizard data is kept so the three handlers below stay subscribed for the
			// control's lifetime.
			_data = data;
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent so the combos and browse buttons start out matching
			// the radio buttons' designer state.
			UpdateEnabled();

			_data.ProjectNameChanged += _data_ProjectNameChanged;
			_data.ProjectTemplateChanged += _data_ProjectTemplateChanged;
			_data.ReferenceProjectChanged += _data_ReferenceProjectChanged;
		}

		private void SetLocalizedProjectHeaderNames()
		{
			// Only the Name and Description captions are localized; the Number column keeps its
			// designer caption. This runs after each rebinding so the captions apply to the bound
			// columns.
			_projectsCombo.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = StringResources.ProjectTypeWizardPageControl_NameColumn;
			_projectsCombo.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = StringResources.ProjectTypeWizardPageControl_DescriptionColumn;
		}

		private void SetLocalizedProjectTemplateHeaderNames()
		{
			_templatesCombo.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = StringResources.ProjectTypeWizardPageControl_NameColumn;
			_templatesCombo.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = StringResources.ProjectTypeWizardPageControl_DescriptionColumn;
		}

		private void _data_ReferenceProjectChanged(object sender, EventArgs e)
		{
			IProjectWizardData data = sender as IProjectWizardData;
			if (data != null)
			{
				// The imported object is appended to _projects when Array.IndexOf does not find it,
				// so the setter can select it.
				IProject referenceProject = ProjectServer.ImportProject(data.SelectedReferenceProject);

				if (referenceProject != null)
				{
					// Array.IndexOf needs ReferenceProjects to be assigned already, and
					// ProjectServer must be set before this event fires.
					if (Array.IndexOf(_projects, referenceProject) == -1)
					{
						IProject[] newProjects = new IProject[ReferenceProjects.Length + 1];
						ReferenceProjects.CopyTo(newProjects, 0);
						newProjects[newProjects.Length - 1] = referenceProject;
						ReferenceProjects = newProjects;
					}

					// Switching the radio button first enables the project combo before the
					// imported project is selected in it.
					UseProjectTemplate = false;
					SelectedReferenceProject = referenceProject;
				}
			}
		}

		private void _data_ProjectTemplateChanged(object sender, EventArgs e)
		{
			IProjectWizardData data = sender as IProjectWizardData;
			if (data != null)
			{                
				// An existing template is preferred; importing from the same value is only the
				// fallback. The result is not appended to _templates, so the setter selects it
				// only if that array already holds it.
				IProjectTemplate projectTemplate = ProjectServer.GetProjectTemplate(data.SelectedProjectTemplate);
				
				// if we don't get an existing project template 
				if (projectTemplate == null)
				{
					// try to import it
					projectTemplate = ProjectServer.ImportProjectTemplate(data.SelectedProjectTemplate);
				}

                if (projectTemplate != null)
                {
                    UseProjectTemplate = true;
                    SelectedProjectTemplate = projectTemplate;
                }
			}
		}

		private void _data_ProjectNameChanged(object sender, EventArgs e)
		{
			IProjectWizardData data = sender as IProjectWizardData;
			if (data != null)
			{
				// Copies the project name into this control's Control.Name, not into any visible
				// text.
				Name = data.ProjectName;
			}
		}

		public IProjectServer ProjectServer
		{
			get	{ return _projectServer; }
			set
			{
				// Validation.NotNull rejects a null server, so the handlers and browse buttons can
				// call it without checking.
				Garletor.Desktop.Platform.Validation.NotNull(value, "value");
				_projectServer = value;
			}
		}
		
		public IProjectTemplate[] ProjectTemplates
		{
			get { return _templates; }
			set 
			{
				Garletor.Desktop.Platform.Validation.NotNull(value, "value");
				_templates = value;
				// Rebinding replaces the combo's rows, so the selection is set again below.
				_templatesCombo.DataSource = _templates;
				SetLocalizedProjectTemplateHeaderNames();
				IProjectManagementService pms = Desktop.Platform.StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>();
				// The default template from the active window's project management service is
				// selected, or the selection is cleared if the array does not hold it.
				SelectedProjectTemplate = pms.DefaultProjectTemplate;
			}
		}

		public IProject[] ReferenceProjects
		{
			get { return _projects; }
			set 
			{
				Garletor.Desktop.Platform.Validation.NotNull(value, "value");
                _projects = value;
				_projectsCombo.DataSource = _projects;
				SetLocalizedProjectHeaderNames();

				// An existing selection is kept; otherwise the first visible row is chosen. With
				// an empty array nothing is selected.
				if (SelectedReferenceProject == null && _projects.Length > 0)
					_projectsCombo.SelectedRow = _projectsCombo.Rows.GetRowAtVisibleIndex(0);
			}
		}

		public bool UseProjectTemplate
		{
			get { return _templateRadioButton.Checked; }
			set
			{
				if (value)
				{
					// The template radio's CheckedChanged handler calls UpdateEnabled, so this
					// branch needs no explicit call.
					_templateRadioButton.Checked = true;
				}
				else
				{
					// Checking this radio unchecks the template radio, but the project radio has
					// no CheckedChanged handler, so UpdateEnabled is called here.
					_projectRadioButton.Checked = true;
					UpdateEnabled();
				}
			}
		}
		
		public IProjectTemplate SelectedProjectTemplate
		{
			get
			{				
				// Gives null when no row is selected or the row's object is not an
				// IProjectTemplate.
				return (_templatesCombo.SelectedRow != null) ? (_templatesCombo.SelectedRow.ListObject as IProjectTemplate) : null;
			}
			set
			{
				if (value != null)
				{
					// GetRowWithListIndex maps the array position to a row even after the user
					// sorts by header. For example, with templates [A, B, C] sorted so C shows
					// first, B gives index 1 and selects B's row.
					int index = Array.IndexOf(_templates, value);
					if(index != -1)
					{
						UltraGridRow row = _templatesCombo.Rows.GetRowWithListIndex(index);
						_templatesCombo.SelectedRow = row;
					}
					else
					{
						_templatesCombo.SelectedRow = null;
					}
				}
				else
				{
					_templatesCombo.SelectedRow = null;
				}

				UpdateEnabled();
			}
		}

		public IProject SelectedReferenceProject
		{
			get
			{				
				return (_projectsCombo.SelectedRow != null) ? (_projectsCombo.SelectedRow.ListObject as IProject) : null;
			}
			set
			{
				if (value != null)
				{
					// Same lookup as the template setter; a project missing from _projects clears
					// the selection.
					int index = Array.IndexOf(_projects, value);
					if(index != -1)
					{
						UltraGridRow row = _projectsCombo.Rows.GetRowWithListIndex(index);
						_projectsCombo.SelectedRow = row;
					}
					else
					{
						_projectsCombo.SelectedRow = null;
					}
				}
				else
				{
					_projectsCombo.SelectedRow = null;
				}

				UpdateEnabled();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// All three properties must be set between construction and loading; any that is still
			// null fails here.
			Garletor.Desktop.Platform.Validation.NotNull(ProjectServer, "ProjectServer", StringResources.ProjectTypeWizardPageControl_ProjectServerProperty);
			Garletor.Desktop.Platform.Validation.NotNull(ProjectTemplates, "ProjectTemplates", StringResources.ProjectTypeWizardPageControl_ProjectTemplatesProperty);
			Garletor.Desktop.Platform.Validation.NotNull(ReferenceProjects, "ReferenceProjects", StringResources.ProjectTypeWizardPageControl_ReferenceProjectsProperty);
		}

		private void UpdateEnabled()
		{
			// Each combo and its browse button follow the radio button above them, so exactly the
			// checked option is editable.
			_templatesCombo.Enabled = _browseTemplateButton.Enabled = _templateRadioButton.Checked;
			_projectsCombo.Enabled = _browseProjectButton.Enabled = _projectRadioButton.Checked;
		}

		private void _browseTemplateButton_Click(object sender, EventArgs e)
		{
			// A null path means the open dialog was cancelled.
			string templatePath = CommonPaths.OpenProjectTemplate(this.FindForm());
			if (templatePath != null)
			{
				try
				{
					// The check may rewrite templatePath through ref; false aborts without
					// importing.
					if (!ProjectUpgrader.CheckProjectTemplateVersion(ref templatePath))
						return;

					IProjectTemplate template = ProjectServer.ImportProjectTemplate(templatePath);
					
					if (Array.IndexOf(_templates, template) == -1)
					{
						IProjectTemplate[] newTemplates = new IProjectTemplate[ProjectTemplates.Length + 1];
						ProjectTemplates.CopyTo(newTemplates, 0);
						newTemplates[newTemplates.Length - 1] = template;
						ProjectTemplates = newTemplates;	
					}

					SelectedProjectTemplate = template;
				}
				catch (ProjectApiException ex)
				{
					// Only ProjectApiException is reported; other exceptions propagate.
					Desktop.Platform.Services.GlobalServices.MessageService.ShowError(ex, StringResources.ProjectTypeWizardPage_OpenTemplateFailed);
				}
			}
		}

		private void _browseProjectButton_Click(object sender, EventArgs e)
		{
			string projectPath = CommonPaths.OpenProject(this.FindForm());
			if (projectPath != null)
			{
				try
				{
					// Like the template check, but with the server passed; the path may be
					// rewritten, and false aborts.
					if(!ProjectUpgrader.CheckProjectVersion(ref projectPath, ProjectServer))
						return;

					IProject project = ProjectServer.ImportProject(projectPath);

					if (Array.IndexOf(_projects, project) == -1)
					{
						IProject[] newProjects = new IProject[ReferenceProjects.Length + 1];
						ReferenceProjects.CopyTo(newProjects, 0);
						newProjects[newProjects.Length - 1] = project;
						ReferenceProjects = newProjects;	
						
					}
                    SelectedReferenceProject = project;
				}
				catch (ProjectApiException ex)
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowError(ex, StringResources.ProjectTypeWizardPage_OpenProjectFailed);
				}
			}
		}

		private void _templateRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		/// <summary>
		/// AutoValidate is Disable, so this runs only when the host validates explicitly, such as
		/// with ValidateChildren. Cancelling marks the page invalid while the template option has
		/// no selection.
		/// </summary>
		private void _templatesCombo_Validating(object sender, CancelEventArgs e)
		{
			if (_templateRadioButton.Checked && (SelectedProjectTemplate == null))
			{
				Desktop.Platform.Services.GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectTypeWizardPage_SelectProjectTemplate);
				e.Cancel = true;
			}
		}

		private void _projectsCombo_Validating(object sender, CancelEventArgs e)
		{
			// The project option requires a selected reference project.
			if (_projectRadioButton.Checked && (SelectedReferenceProject == null))
			{
				Desktop.Platform.Services.GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectTypeWizardPage_SelectReferenceProject);
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only if it was created.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectTypeWizardPageControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Number");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Number");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._browseTemplateButton = new System.Windows.Forms.Button();
            this._browseProjectButton = new System.Windows.Forms.Button();
            this._templatesCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this._projectsCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this._templateRadioButton = new System.Windows.Forms.RadioButton();
            this._projectRadioButton = new System.Windows.Forms.RadioButton();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._templatesCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._projectsCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._browseTemplateButton, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._browseProjectButton, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._templatesCombo, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._projectsCombo, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._templateRadioButton, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._projectRadioButton, 0, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _browseTemplateButton
            // 
            resources.ApplyResources(this._browseTemplateButton, "_browseTemplateButton");
            this._browseTemplateButton.Name = "_browseTemplateButton";
            this._browseTemplateButton.UseVisualStyleBackColor = true;
            this._browseTemplateButton.Click += new System.EventHandler(this._browseTemplateButton_Click);
            // 
            // _browseProjectButton
            // 
            resources.ApplyResources(this._browseProjectButton, "_browseProjectButton");
            this._browseProjectButton.Name = "_browseProjectButton";
            this._browseProjectButton.UseVisualStyleBackColor = true;
            this._browseProjectButton.Click += new System.EventHandler(this._browseProjectButton_Click);
            // 
            // _templatesCombo
            // 
            resources.ApplyResources(this._templatesCombo, "_templatesCombo");
            this._templatesCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._templatesCombo.DisplayLayout.Appearance = appearance1;
            this._templatesCombo.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 85;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 87;
            ultraGridColumn28.Header.VisiblePosition = 2;
            ultraGridColumn28.Width = 87;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn28});
            this._templatesCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this._templatesCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._templatesCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this._templatesCombo.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this._templatesCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this._templatesCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this._templatesCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this._templatesCombo.DisplayLayout.MaxColScrollRegions = 1;
            this._templatesCombo.DisplayLayout.MaxRowScrollRegions = 1;
            this._templatesCombo.DisplayLayout.NewColumnLoadStyle = Infragistics.Win.UltraWinGrid.NewColumnLoadStyle.Hide;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this._templatesCombo.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._templatesCombo.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this._templatesCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._templatesCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this._templatesCombo.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._templatesCombo.DisplayLayout.Override.CellAppearance = appearance8;
            this._templatesCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._templatesCombo.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this._templatesCombo.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            resources.ApplyResources(appearance10, "appearance10");
            this._templatesCombo.DisplayLayout.Override.HeaderAppearance = appearance10;
            this._templatesCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._templatesCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this._templatesCombo.DisplayLayout.Override.RowAppearance = appearance11;
            this._templatesCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this._templatesCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this._templatesCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._templatesCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._templatesCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._templatesCombo.DisplayMember = "Name";
            this._templatesCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this._templatesCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this._templatesCombo.EditAreaDisplayStyle = Infragistics.Win.UltraWinGrid.EditAreaDisplayStyle.DisplayText;
            this._templatesCombo.Name = "_templatesCombo";
            this._templatesCombo.Validating += new System.ComponentModel.CancelEventHandler(this._templatesCombo_Validating);
            // 
            // _projectsCombo
            // 
            resources.ApplyResources(this._projectsCombo, "_projectsCombo");
            this._projectsCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this._projectsCombo.DisplayLayout.Appearance = appearance13;
            this._projectsCombo.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Width = 85;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Width = 87;
            ultraGridColumn29.Header.VisiblePosition = 2;
            ultraGridColumn29.Width = 87;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn29});
            this._projectsCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this._projectsCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._projectsCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this._projectsCombo.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this._projectsCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this._projectsCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this._projectsCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this._projectsCombo.DisplayLayout.MaxColScrollRegions = 1;
            this._projectsCombo.DisplayLayout.MaxRowScrollRegions = 1;
            this._projectsCombo.DisplayLayout.NewColumnLoadStyle = Infragistics.Win.UltraWinGrid.NewColumnLoadStyle.Hide;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this._projectsCombo.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this._projectsCombo.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this._projectsCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this._projectsCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this._projectsCombo.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this._projectsCombo.DisplayLayout.Override.CellAppearance = appearance20;
            this._projectsCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this._projectsCombo.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this._projectsCombo.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            resources.ApplyResources(appearance22, "appearance22");
            this._projectsCombo.DisplayLayout.Override.HeaderAppearance = appearance22;
            this._projectsCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this._projectsCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this._projectsCombo.DisplayLayout.Override.RowAppearance = appearance23;
            this._projectsCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this._projectsCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this._projectsCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this._projectsCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this._projectsCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this._projectsCombo.DisplayMember = "Name";
            this._projectsCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this._projectsCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this._projectsCombo.EditAreaDisplayStyle = Infragistics.Win.UltraWinGrid.EditAreaDisplayStyle.DisplayText;
            this._projectsCombo.Name = "_projectsCombo";
            this._projectsCombo.Validating += new System.ComponentModel.CancelEventHandler(this._projectsCombo_Validating);
            // 
            // _templateRadioButton
            // 
            resources.ApplyResources(this._templateRadioButton, "_templateRadioButton");
            this._templateRadioButton.Name = "_templateRadioButton";
            this._templateRadioButton.TabStop = true;
            this._templateRadioButton.UseVisualStyleBackColor = true;
            this._templateRadioButton.CheckedChanged += new System.EventHandler(this._templateRadioButton_CheckedChanged);
            // 
            // _projectRadioButton
            // 
            resources.ApplyResources(this._projectRadioButton, "_projectRadioButton");
            this._projectRadioButton.Name = "_projectRadioButton";
            this._projectRadioButton.TabStop = true;
            this._projectRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProjectTypeWizardPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "ProjectTypeWizardPageControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._templatesCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._projectsCombo)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Fields

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private Infragistics.Win.UltraWinGrid.UltraCombo _templatesCombo;
		private Button _browseTemplateButton;
		private Button _browseProjectButton;
		private Infragistics.Win.UltraWinGrid.UltraCombo _projectsCombo;
		/// <summary>
		/// These two radio buttons share _tableLayoutPanel, which makes them mutually exclusive;
		/// UseProjectTemplate reads only the template radio.
		/// </summary>
		private RadioButton _templateRadioButton;
		private RadioButton _projectRadioButton;

		#endregion
	}
}
