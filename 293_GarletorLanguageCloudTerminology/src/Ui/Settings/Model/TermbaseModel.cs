using Garletor.Desktop.Platform.MVVM;

namespace Garletor.LanguageCloud.TerminologyProvider.Ui.Settings.Model
{
	/// <summary>
	/// A termbase of the account as the settings show it: whether the project uses it and whether it is
	/// the one terms are added to.
	/// </summary>
	public class TermbaseModel : ViewModelBase
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string TenantId { get; set; }

		public bool CanShare { get; set; }

		public bool IsUsed
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool IsDefault
		{
			get => Get<bool>();
			set => Set(value);
		}
	}
}
