using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// Allows this page to take part in file preview.
	/// </summary>
	[SupportFilePreview]
	class GeneralSettingsPage : AbstractFilterAdministratorSettingsPage
	{
		private GeneralSettingsPageControl _control;

		/// <summary>
		/// Loads the filter configuration into the control.
		/// </summary>
		public void LoadFilterConfiguration()
		{
			_control.LoadFilterConfiguration(
				FilterAdministratorSettingsCategory.FileTypeDefinitionProfileItemList,
				SettingsBundle,
				FilterAdministratorSettingsCategory.GetFileTypeManager(),
				FilterAdministratorSettingsCategory.MissingStandardFileTypeDefinitions);
		}
			
		#region Event Handlers

		/// <summary>
		/// Called before a filter definition is removed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="FilterDefinitionCancelEventArgs"/> to process.</param>
		private void _Control_RemovingFilterDefinition(object sender, FilterDefinitionCancelEventArgs e)
		{
			if (Site.Category.SettingsPageCategory is FilterAdministratorSettingsCategory)
			{
				// Removal is cancelled when the category refuses it. If the page belongs to
				// another category type, the event is left as it is and removal goes ahead.
				if (!((FilterAdministratorSettingsCategory)Site.Category.SettingsPageCategory).CanRemoveFileTypeDefinitionProfileItem(e.FileTypeDefinitionProfileItem))
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Called after a filter definition is removed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="FilterDefinitionEventArgs"/> to process.</param>
		private void _Control_FilterDefinitionRemoved(object sender, FilterDefinitionEventArgs e)
		{
			if (Site.Category.SettingsPageCategory is FilterAdministratorSettingsCategory)
			{
				((FilterAdministratorSettingsCategory)Site.Category.SettingsPageCategory).RemoveFileTypeDefinitionProfileItem(
					e.ToListViewIndex,
					e.FileTypeDefinitionProfileItem);

				// Mark the item's type information as removed and disabled, so it stays consistent
				// with the profile list it was just taken out of. Re-adding the item through
				// FilterDefinitionAdded sets both flags back.
				e.FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.Removed = true;
				e.FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.Enabled = false;

				// Only a clone customization is also deleted from the file type manager. For any
				// other level, the definition stays registered and is only taken out of this
				// profile.
				var levelToDelete = e.FileTypeDefinitionProfileItem.FileTypeDefinition.CustomizationLevel;
				if (levelToDelete == FileTypeDefinitionCustomizationLevel.CloneCustomization )
				{
					var settings = FilterAdministratorSettingsCategory.GetFileTypeManager();

					IEnumerable<IFileTypeDefinition> fileTypeDefinitions = settings.FileTypeDefinitions.Where(x => x.FileTypeInformation.FileTypeDefinitionId.Id == 
																														e.FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id);

					// Delete only when the manager still holds a definition with the same id, so
					// that a repeated or stale removal event does not ask the manager to delete
					// one it no longer has.
					if (fileTypeDefinitions.Any())
					{
						settings.RemoveFileTypeDefinition(e.FileTypeDefinitionProfileItem.FileTypeDefinition);
					}
				}

			}
		}

		/// <summary>
		/// Called after a filter definition is moved.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="FilterDefinitionEventArgs"/> to process.</param>
		private void _Control_FilterDefinitionMoved(object sender, FilterDefinitionEventArgs e)
		{
			if (Site.Category.SettingsPageCategory is FilterAdministratorSettingsCategory)
			{
				((FilterAdministratorSettingsCategory)Site.Category.SettingsPageCategory).MoveFileTypeDefinitionProfileItem(
					e.FromListViewIndex,
					e.ToListViewIndex,
					e.FileTypeDefinitionProfileItem);
			}
		}

		/// <summary>
		/// Called after a filter definition is added.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="FilterDefinitionEventArgs"/> to process.</param>
		private void _Control_FilterDefinitionAdded(object sender, FilterDefinitionEventArgs e)
		{
			if (Site.Category.SettingsPageCategory is FilterAdministratorSettingsCategory)
			{
				((FilterAdministratorSettingsCategory)Site.Category.SettingsPageCategory).AddFileTypeDefinitionProfileItem(
					e.FileTypeDefinitionProfileItem,
					e.ToListViewIndex);

				e.FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.Removed = false;
				e.FileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.Enabled = true;
			}
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// Gets the settings page control.
		/// </summary>
		public override object GetControl()
		{
			if (_control == null)
			{
				// The control is created once and cached. Later calls return the same instance
				// until Dispose clears it.
				_control = new GeneralSettingsPageControl(Site);
				// Load the configuration before subscribing to the events, so that filling the
				// list does not raise add events that would write back into the profile.
				LoadFilterConfiguration();
				_control.FilterDefinitionAdded += _Control_FilterDefinitionAdded;
				_control.FilterDefinitionMoved += _Control_FilterDefinitionMoved;
				_control.FilterDefinitionRemoved += _Control_FilterDefinitionRemoved;
				_control.RemovingFilterDefinition += _Control_RemovingFilterDefinition;
			}

			return _control;
		}

		/// <summary>
		/// Resets the settings to default.
		/// </summary>
		public override void ResetToDefaults()
		{
			// The reset is handed to the category. For any other category type, nothing happens.
			if (Site.Category.SettingsPageCategory is FilterAdministratorSettingsCategory)
			{
				((FilterAdministratorSettingsCategory)Site.Category.SettingsPageCategory).ResetToDefaults();
			}
		}

		/// <summary>
		/// Saves the settings.
		/// </summary>
		public override void Save()
		{
		}
		
		/// <summary>
		/// Disposes of resources used.
		/// </summary>
		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				// Clear the field so that a later GetControl call builds and loads a fresh control
				// rather than returning a disposed one.
				_control = null;
			}
		}

		#endregion
	}
}
