/*
 * These tests check that the manager's module registers the maintenance settings category. They
 * also check that the general maintenance page refuses a unit count of 0 and shows its validation
 * text. Saving valid typed values writes them to the shared maintenance settings and raises one
 * change notification.
 */
using System.Linq;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.Settings;
using Xunit;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// The maintenance view's page of the options, whose category the manager's module registers: it writes what
	/// the user chose to the manager's maintenance settings when the options are saved.
	/// </summary>
	public class MaintenanceSettingsPageTests
	{
		[Fact]
		public void TheMaintenanceSettingsPageSavesTheCountsTypedToTheManagersMaintenanceSettings()
		{
			// Single fails unless exactly one registered category has this id.
			ISettingsPageCategoryMetadata category = ManagerPlatform.Container.GetAllInstancesFor<ISettingsPageCategoryMetadata>()
				.Single(metadata => metadata.Id == "Maintenance_SettingsPageCategory");
			Assert.Equal(typeof(MaintenanceSettingsPageCategory), category.SettingsPageCategoryType);
			var page = new GeneralMaintenanceSettingsPage();

			// A page size of 0 must fail validation.
			page.ViewModel.TypedNumberOfTUs = "0";
			Assert.False(page.ValidateInput());
			Assert.True(page.ViewModel.ShowTUsValidationText);

			page.ViewModel.TypedNumberOfTUs = "200";
			page.ViewModel.TypedNumberOfFields = "5";
			page.ViewModel.SelectedTagDisplayMode = MaintenanceTagDisplayMode.NoText;
			Assert.True(page.ValidateInput());
			int changes = 0;
			// The handler is attached just before Save, so only the save's notifications are
			// counted. Three values change, yet exactly one event is expected.
			ManagerPlatform.Service.MaintenanceSettings.SettingsChanged += (sender, e) => changes++;
			page.Save();
			Assert.Equal(1, changes);

			ITranslationMemoryMaintenanceSettings settings = ManagerPlatform.Service.MaintenanceSettings;
			Assert.Equal(200, settings.NumberOfTranslationUnitsToDisplay.Value);
			Assert.Equal(5, settings.NumberOfFieldValuesToDisplay.Value);
			Assert.Equal(MaintenanceTagDisplayMode.NoText, settings.TagDisplayMode.Value);
		}
	}
}
