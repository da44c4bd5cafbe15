using System.Windows.Forms;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.UI.UserAccount;

namespace Garletor.TranslationStudio.UI.AccoutMenu
{
	/// <summary>
	/// Builds the account page of the main window's application menu over the account menu's view
	/// model, which is made when the page is: the main window creates its menu once.
	/// </summary>
	internal class AccountMenuControlFactory : IAccountMenuControlFactory
	{
		private readonly IContainer _container;

		public AccountMenuControlFactory(IContainer container)
		{
			_container = container;
		}

		public Control CreateAccountMenuPageControl()
		{
			return new AccountMenuControl(_container.GetInstance<IAccountMenuViewModel>());
		}
	}
}
