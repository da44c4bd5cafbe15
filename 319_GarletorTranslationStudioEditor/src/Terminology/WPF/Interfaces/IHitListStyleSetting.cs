/*
 * Font style for the hit list: color, family, size, style and weight. The values are filled from
 * FontSettings through LoadFontColorSettings and LoadFontSettings.
 */
using System.Windows;
using System.Windows.Media;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Interfaces
{
	public interface IHitListStyleSetting
	{
		Color FontColor { get; }
		string FontFamily { get; }
		double FontSize { get; }
		FontStyle FontStyle { get; }
		FontWeight FontWeight { get; }

		void LoadFontColorSettings(FontSettings font);
		void LoadFontSettings(FontSettings font);
	}
}
