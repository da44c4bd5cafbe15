/*
 * Hosts a settings page that builds its sub-content filter definition control lazily and relays
 * the control's file type edits. GetControl has to run before Save, since Save calls into the
 * control. It loads the page's definition and profile, the file type manager and the definitions
 * of the parent category's profile items into the control, then subscribes to the control's update
 * event. Each update rewrites the category's icon, name and description and is raised again from
 * this page. Dispose drops the control so the next GetControl builds a new one.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	public class SubContentFilterDefinitionSettingsPage : AbstractFilterAdministratorSettingsPage
	{
		#region Private data
		private SubContentFilterDefinitionSettingsPageControl _control;
		private bool _justInitialized;
		#endregion Private data

		#region Events
		public event EventHandler<FileTypeInformationEventArgs> FileTypeInformationUpdated;
		#endregion Events

		#region Public properties
		public FileTypeDefinitionProfileItem FileTypeDefinitionProfileItem { get; set; }

		public override bool HasDefaultSettings => false;
		#endregion Public properties

		#region Overrides
		public override object GetControl()
		{
			if (_control is null)
			{
				_control = new SubContentFilterDefinitionSettingsPageControl();
				_justInitialized = true;
				_control.FileTypeDefinition = FileTypeDefinitionProfileItem.FileTypeDefinition;
				_control.FileTypeProfile = FileTypeDefinitionProfileItem.Profile;
				_control.FileTypeDefinitionProfileItem = FileTypeDefinitionProfileItem;
				// The site category is a reference whose parent holds the administrator category,
				// and that category supplies both the manager and the profile item list.
				var fileTypeDefinitionCategory = ((FilterDefinitionSettingsCategoryReference)Site.Category).Parent.SettingsPageCategory as FilterAdministratorSettingsCategory;
				_control.FileTypeManager = fileTypeDefinitionCategory.GetFileTypeManager();
				var filterDefinitions = new System.Collections.Generic.List<IFileTypeDefinition>();
				// Collects the definition of every profile item in the parent category into the
				// list handed to the control.
				foreach (var fsd in fileTypeDefinitionCategory.FileTypeDefinitionProfileItemList)
				{
					filterDefinitions.Add(fsd.FileTypeDefinition);
				}

				_control.FileTypeDefinitionList = filterDefinitions;
				_control.MissingStandardFileTypes = this.FilterAdministratorSettingsCategory.MissingStandardFileTypeDefinitions;
				_control.FileTypeInformationUpdated += _Control_FileTypeInformationUpdated;
			}
			_justInitialized = false;
			return _control;
		}

		public override void ResetToDefaults()
		{
		}

		public override void Save()
		{
			_control.Save();
			// The control's own save has already run; applying the profile is skipped when there
			// is no item or no profile.
			if (FileTypeDefinitionProfileItem != null && FileTypeDefinitionProfileItem.Profile != null)
			{
				FileTypeProfile.ApplyProfile(FileTypeDefinitionProfileItem.FileTypeDefinition, FileTypeDefinitionProfileItem.Profile);
			}
		}

		private void _Control_FileTypeInformationUpdated(object sender, FileTypeInformationEventArgs e)
		{
			var icon = e.Icon;
			// An empty or invalid icon falls back to the no-icon resource, while a valid one is
			// rendered at 16 by 16 for the category.
			if (icon.IsEmpty || !icon.IsValid)
			{
				var hicon = ImageResources.no_icon.GetHicon();
				var noIcon = System.Drawing.Icon.FromHandle(hicon);
				((FilterDefinitionSettingsCategoryReference)Site.Category).Icon = noIcon;
			}
			else
			{
				((FilterDefinitionSettingsCategoryReference)Site.Category).Icon = icon.GetIcon(new System.Drawing.Size(16, 16));
			}
			((FilterDefinitionSettingsCategoryReference)Site.Category).Name = e.FileTypeName;
			((FilterDefinitionSettingsCategoryReference)Site.Category).Description = e.Description != null ? e.Description : string.Empty;
			// Subscribers get the original icon descriptor, not the fallback, and the raw
			// description, which may still be null.
			RaiseFileTypeInformationUpdatedEvent(e.Icon, e.FileTypeName, e.Description);
		}

		public override bool ValidateInput()
		{
			return _justInitialized || _control.ValidateInput();
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}
		#endregion Overrides

		#region Private methods
		private void RaiseFileTypeInformationUpdatedEvent(IconDescriptor icon, string fileTypeName, string description)
		{
			FileTypeInformationUpdated?.Invoke(this, new FileTypeInformationEventArgs(icon, fileTypeName, description));
		}
		#endregion Private methods
	}
}
