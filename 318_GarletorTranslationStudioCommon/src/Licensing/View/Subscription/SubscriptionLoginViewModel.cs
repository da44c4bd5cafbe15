/*
 * Exposes only the login command for the subscription login view.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.Licensing.View.Subscription
{
	internal class SubscriptionLoginViewModel : ViewModelBase
	{
		public ICommand CommandLogin { get; set; }
	}
}
