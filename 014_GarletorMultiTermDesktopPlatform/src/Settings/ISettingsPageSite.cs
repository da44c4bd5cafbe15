using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
	/// <summary>
	/// What a settings page sees of where it is shown: its host, category, data and services.
	/// </summary>
	public interface ISettingsPageSite
	{
		IServiceContext ServiceContext { get; }

		IAbstractSettingsHost Host { get; }

		object DataSource { get; }

		ISettingsPageCategoryReference Category { get; }

		ISettingsPageReference Reference { get; }
	}
}
