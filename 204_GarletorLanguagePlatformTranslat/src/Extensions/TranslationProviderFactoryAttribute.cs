using System.Xml.Serialization;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.Extensions
{
	/// <summary>
	/// Attribute for registering a translation provider factory. The attribute will be validated to make sure
	/// the class to which it is attached implements the <see cref="ITranslationProviderFactory"/> interface.
	/// </summary>
	[ExtensionPointInfo("Translation Provider Factories", ExtensionPointBehavior.Static)]
	public sealed class TranslationProviderFactoryAttribute : ExtensionAttribute
	{
		#region ctor(s)
		/// <summary>
		/// Default constructor
		/// </summary>
		public TranslationProviderFactoryAttribute()
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Custom validation
		/// </summary>
		/// <param name="info">Extension attribute info instance</param>
		/// <param name="context">Validation context</param>
		public override void Validate(IExtensionAttributeInfo info,
									  IExtensionValidationContext context)
		{
			// do default validation
			base.Validate(info, context);

			// check targets
			context.ValidateRequiredInterface(typeof(ITranslationProviderFactory));
		}
		#endregion
	}
}
