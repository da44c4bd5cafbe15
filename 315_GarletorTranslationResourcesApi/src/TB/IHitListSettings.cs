using Garletor.Core.Settings;

namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// TranslationResources HitList View Settings interface. Provides control over HitList Settings
	/// </summary>
	public interface IHitListSettings : ISettingsGroup
	{
		/// <summary>
		/// Controls the termbase name show status
		/// </summary>
		bool ShowTermbase { get; set; }
		/// <summary>
		/// Controls the termbase language show status
		/// </summary>
		bool ShowLanguage { get; set; }
		/// <summary>
		/// Controls the termbase translation show status
		/// </summary>
		bool ShowTranslation { get; set; }
		/// <summary>
		/// Controls the termbase fields show status
		/// </summary>
		bool ExpandFields { get; set; }
		/// <summary>
		/// Controls the termbase field compaction status
		/// </summary>
		bool CompactFields { get; set; }
		/// <summary>
		/// Controls the termbase term fields search/show status
		/// </summary>
		bool ShowTermFields { get; set; }
		/// <summary>
		/// Controls the termbase translation fields search/show status
		/// </summary>
		bool ShowTranslationFields { get; set; }
		/// <summary>
		/// Controls the termbase entry plus minus search/show status
		/// </summary>
		bool ShowPlusMinus { get; set; }
		/// <summary>
		/// Gets/Set the termbase view's termbase name font settings
		/// </summary>
		FontSettings TermbaseFont { get; set; }
		/// <summary>
		/// Gets/Set the termbase view's source term font settings
		/// </summary>
		FontSettings SourceFont { get; set; }
		/// <summary>
		/// Gets/Set the termbase view's target term's font settings
		/// </summary>
		FontSettings TargetFont { get; set; }
		/// <summary>
		/// Gets/Set the termbase view's field names and value fonts settings
		/// </summary>
		FontSettings FieldFont { get; set; }
	}
}
