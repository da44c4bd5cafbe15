/*
 * Creates the Windows Forms control that hosts the account menu page.
 */
using System.Windows.Forms;

namespace Garletor.Platform.UI.UserAccount
{
	public interface IAccountMenuControlFactory
	{
		Control CreateAccountMenuPageControl();
	}
}
