/*
 * Marks a plug-in class as a translation provider user interface. On validation it runs the base
 * checks first, then requires the class to implement ITranslationProviderWinFormsUI.
 */
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Declares a plug-in's <see cref="ITranslationProviderWinFormsUI"/>.
	/// </summary>
	[ExtensionPointInfo("Translation Provider WinForms UIs", ExtensionPointBehavior.Static)]
	public sealed class TranslationProviderWinFormsUiAttribute : ExtensionAttribute
	{
		public TranslationProviderWinFormsUiAttribute()
		{
		}

		public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
		{
			base.Validate(info, context);
			context.ValidateRequiredInterface(typeof(ITranslationProviderWinFormsUI));
		}
	}
}
