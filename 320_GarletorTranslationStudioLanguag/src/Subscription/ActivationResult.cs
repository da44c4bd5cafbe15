/*
 * Carries the outcome of an activation attempt: a success flag and an error message.
 */
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
	internal class ActivationResult : IActivationResult
	{
		public bool Successful { get; set; }
		public string ErrorMessage { get; set; }
	}
}
