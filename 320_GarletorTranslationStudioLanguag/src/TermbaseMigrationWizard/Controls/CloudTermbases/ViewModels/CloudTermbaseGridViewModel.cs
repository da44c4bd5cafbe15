using System.ComponentModel.DataAnnotations;
using System.IO;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.ViewModels
{
	/// <summary>
	/// One row of the cloud page: the cloud termbase one local termbase becomes, with its name, description,
	/// copyright and location.
	/// </summary>
	public class CloudTermbaseGridViewModel : ValidationViewModelBase, ICloudTermbaseGridViewModel
	{
		public CloudTermbaseGridViewModel(ILocalTermbaseSource localTermbase, GridLocationViewModel locationViewModel)
		{
			LocalTermbase = localTermbase;
			LocationViewModel = locationViewModel;
			Name = localTermbase.Name;
			Description = localTermbase.Description;
			Copyright = localTermbase.Copyright;
		}

		public ILocalTermbaseSource LocalTermbase { get; }

		public GridLocationViewModel LocationViewModel { get; }

		[CustomValidation(typeof(CloudTermbaseGridViewModel), nameof(ValidateName))]
		public string Name
		{
			get => Get(() => Name);
			set => Set(() => Name, value);
		}

		public string Description { get; set; }

		public string Copyright { get; set; }

		public Definition FieldsDefinition => LocalTermbase.Definition;

		/// <summary>
		/// The location is validated with the row, and both show their errors.
		/// </summary>
		public override bool Validate()
		{
			// The location is validated first, in its own statement, so its errors show even when
			// the name is already invalid. With the calls in one && expression in the other order,
			// the location check would be skipped.
			var locationValid = LocationViewModel.Validate();
			return base.Validate() && locationValid;
		}

		public override void ClearErrors()
		{
			LocationViewModel.ClearErrors();
			base.ClearErrors();
		}

		public static ValidationResult ValidateName(object obj, ValidationContext validationContext)
		{
			var name = obj as string;
			if (string.IsNullOrWhiteSpace(name))
			{
				return new ValidationResult(StringResources.MigrateLocalTbsToCloudWizard_CloudTermbasePage_NameIsRequired);
			}
			// A value that is not a string is treated as blank. For example, "Terms:EN" fails
			// because ':' is in Path.GetInvalidFileNameChars on Windows, while "Terms EN" passes.
			return name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1
				? new ValidationResult(StringResources.MigrateLocalTbsToCloudWizard_CloudTermbasePage_NameHasInvalidCharacters)
				: ValidationResult.Success;
		}
	}
}
