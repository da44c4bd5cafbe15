using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion
{
	/// <summary>
	/// Declares an AI companion factory in a plug-in; the class it is put on must implement
	/// <see cref="IAICompanionFactory"/>.
	/// </summary>
	[ExtensionPointInfo("AI Companion Factories", ExtensionPointBehavior.Static)]
	public sealed class AICompanionFactoryAttribute : ExtensionAttribute
	{
		public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
		{
			base.Validate(info, context);
			context.ValidateRequiredInterface(typeof(IAICompanionFactory));
		}

		/// <summary>
		/// A companion factory needs no name: the program names its companions (<see cref="IAICompanion.Name"/>).
		/// </summary>
		protected override void ValidateName(IExtensionAttributeInfo info, IExtensionValidationContext context)
		{
		}
	}
}
