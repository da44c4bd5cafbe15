using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
	/// <summary>
	/// Service provider for asking questions from the user in a wizard.
	/// </summary>
	public class ShowMessageInWizardService : IShowMessageInWizard
	{
		#region Private fields

		private readonly IWin32Window _owner;

		#endregion

		/// <summary>
		/// Initializes an instance of the <see cref="ShowMessageInWizardService"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="System.Windows.Forms.IWin32Window"/> that will own the modal dialog box.</param>
		public ShowMessageInWizardService( IWin32Window owner )
		{
			_owner = owner;
		}

		/// <summary>
		/// Shows a warning message in a message box.
		/// </summary>
		/// <param name="message">The message.</param>
		public void ShowWarning( String message )
		{
			GlobalServices.MessageService.ShowWarning( _owner, message );
		}

		/// <summary>
		/// Shows information to the user in a message box.
		/// </summary>
		/// <param name="message">The message.</param>
		public void ShowInformation( String message )
		{
			GlobalServices.MessageService.ShowInformation( _owner, message );
		}

		/// <summary>
		/// Shows an error message in a message box.
		/// </summary>
		/// <param name="message">The message.</param>
		public void ShowError( String message )
		{
			GlobalServices.MessageService.ShowError( message );
		}

		/// <summary>
		/// 	Displays a message box in front of the specified object and with the specified title,
		/// 	message, buttons, and icon.
		/// </summary>
		/// <param name="title">The title of the message box.</param>
		/// <param name="message">The message.</param>
		/// <param name="buttons">The buttons to display.</param>
		/// <param name="icon">The icon to display.</param>
		/// <returns>The button the user clicked.</returns>
		public DialogResult ShowMessageBox(String title, String message, MessageBoxButtons buttons = MessageBoxButtons.OK,
										   MessageBoxIcon icon = MessageBoxIcon.None)
		{
			// MessageBox.Show takes the text before the caption, so message and title appear here
			// in the reverse of this method's parameter order.
			return MessageBox.Show(_owner, message, title, buttons, icon);
		}

		/// <summary>
		/// Asks a question to the user in a message box, hides the splash screen.
		/// </summary>
		/// <param name="message">The message.</param>
		public DialogResult AskYesNoQuestion( string message )
		{
			// The splash screen is hidden first, unless it is itself the owner, so the question is
			// not shown while the splash screen stays up.
			HideSplashScreen( _owner ); //hides splash screen if exists

			return MessageBox.Show( _owner, message, StringResources.MessageService_QuestionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
		}

		/// <summary>
		/// Hides splash screen
		/// </summary>
		protected static void HideSplashScreen( IWin32Window owner )
		{
			// A null owner never matches the splash form, so the splash screen is always hidden
			// when there is no owner.
			if ( StudioPlatform.SplashScreen != null )
			{
				//hide splash screen if it is not the owner
				if ( owner == null || owner != StudioPlatform.SplashScreen.Form )
					StudioPlatform.SplashScreen.Hide();
			}
		}
	}
}
