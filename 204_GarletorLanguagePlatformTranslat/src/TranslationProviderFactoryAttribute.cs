using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Declares a translation provider factory in a plug-in; the class it is put on must implement
	/// <see cref="ITranslationProviderFactory"/>.
	/// </summary>
	[ExtensionPointInfo("Translation Provider Factories", ExtensionPointBehavior.Static)]
	public sealed class TranslationProviderFactoryAttribute : ExtensionAttribute
	{
		public TranslationProviderFactoryAttribute()
		{
		}

		public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
		{
			base.Validate(info, context);
			context.ValidateRequiredInterface(typeof(ITranslationProviderFactory));
		}
	}
}
