using System.Drawing;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Asks for the password of a protected file-based translation memory. On OK it checks the password against
	/// the memory: <see cref="ValidationMessage"/> says what is wrong with it (no password, a password that opens
	/// nothing, one that does not grant <see cref="PermissionRequired"/>), or is null when it will do.
	/// </summary>
	public class TranslationMemoryPasswordDialog : Form
	{
		private readonly Label _messageLabel;
		private readonly Label _passwordLabel;
		private readonly TextBox _passwordTextBox;
		private readonly CheckBox _rememberPasswordCheckBox;
		private FileBasedTranslationMemory _translationMemory;
		private string _permissionRequired;

		public TranslationMemoryPasswordDialog()
		{
			_messageLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 40) };
			_passwordLabel = new Label { Location = new Point(12, 60), Size = new Size(360, 18) };
			_passwordTextBox = new TextBox { Location = new Point(12, 80), Size = new Size(360, 20), UseSystemPasswordChar = true };
			_rememberPasswordCheckBox = new CheckBox { Location = new Point(12, 108), Size = new Size(360, 20), Text = "Remember password" };
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 140), Size = new Size(75, 23) };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 140), Size = new Size(75, 23) };
			okButton.Click += (sender, e) => ValidationMessage = Validate();

			Controls.AddRange(new Control[] { _messageLabel, _passwordLabel, _passwordTextBox, _rememberPasswordCheckBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(384, 175);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			UpdateTexts();
		}

		public FileBasedTranslationMemory TranslationMemory
		{
			get => _translationMemory;
			set
			{
				_translationMemory = value;
				UpdateTexts();
			}
		}

		/// <summary>The permission the password has to grant; null when any valid password will do.</summary>
		public string PermissionRequired
		{
			get => _permissionRequired;
			set
			{
				_permissionRequired = value;
				UpdateTexts();
			}
		}

		public string Password
		{
			get => _passwordTextBox.Text;
			set => _passwordTextBox.Text = value ?? string.Empty;
		}

		public bool RememberPassword
		{
			get => _rememberPasswordCheckBox.Checked;
			set => _rememberPasswordCheckBox.Checked = value;
		}

		/// <summary>Why the password given last will not do, or null.</summary>
		public string ValidationMessage { get; private set; }

		private void UpdateTexts()
		{
			Text = _translationMemory?.Name ?? string.Empty;
			_messageLabel.Text = string.Format(StringResources.TranslationMemoryPasswordDialog_Message, _translationMemory?.FilePath);
			_passwordLabel.Text = _permissionRequired == null
				? StringResources.TranslationMemoryPasswordDialog_PasswordLabel_Optional
				: StringResources.TranslationMemoryPasswordDialog_PasswordLabel_Required;
		}

		private string Validate()
		{
			if (string.IsNullOrEmpty(Password))
			{
				return StringResources.TranslationMemoryPasswordDialog_SpecifyPassword;
			}

			try
			{
				_translationMemory.Unlock(Password);
			}
			catch (TranslationProviderAuthenticationException)
			{
				return StringResources.TranslationMemoryPasswordDialog_InvalidPassword;
			}

			return _permissionRequired != null && !_translationMemory.HasPermission(_permissionRequired)
				? StringResources.TranslationMemoryPasswordDialog_PasswordInvalidForPermission
				: null;
		}
	}
}
