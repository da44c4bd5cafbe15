/*
 * View model for a dialog that adds a new user or edits an existing one. The constructor enables
 * the controls, then copies any given record into the editable properties and maps its email type
 * to the email field and its enablement. The OK command calls UpdateUser, which checks the name
 * and TM user ID against the full user list. It then writes the fields back, creating a record
 * when none was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.ProjectManagement.Users.WPF
{
	public class AddEditUserDialogViewModel : ViewModelBase
	{
		private IMessageService _messageService;
		private IHelpService _helpService;
		private UserRecord _userRecord;
		private IList<UserRecord> _allUserRecords;

		public AddEditUserDialogViewModel(IMessageService messageService, IHelpService helpService,
			IList<UserRecord> allUserRecords, UserRecord userRecord = null)
		{
			_messageService = messageService;
			_helpService = helpService;
			_allUserRecords = allUserRecords;
			_userRecord = userRecord;

			// Enabling must come before SetUserProperties, because an Exchange email then turns
			// EmailIsEnabled off; the reverse order would re-enable it.
			EnableControls();
			SetUserProperties();

            OkDelegateCommand = new ConfirmAddEditUserCommand(this);
			CancelDelegateCommand = new DelegateCommand<Window>(Execute_CancelDelegateCommand);
			HelpDelegateCommand = new DelegateCommand(Execute_HelpDelegateCommand);
		}

		#region properties
		public UserRecord UserRecord => _userRecord;

        public string UserName { get => Get(() => UserName); set => Set(() => UserName, value); }

        public string Description { get => Get(() => Description); set => Set(() => Description, value); }

        public string Email { get => Get(() => Email); set => Set(() => Email, value); }

        public string Phone { get => Get(() => Phone); set => Set(() => Phone, value); }

        public string TMUserID { get => Get(() => TMUserID); set => Set(() => TMUserID, value); }

        public string WindowTitle
		{
			get
			{
				if (_userRecord == null)
				{
					return StringResources.AddEditUserDialog_AddTitle;
				}

				return StringResources.AddEditUserDialog_EditUser;
			}
		}
		
        public bool IsEnabled { get => Get(() => IsEnabled); private set => Set(() => IsEnabled, value); }

        public bool TMUserIDIsEnabled { get => Get(() => TMUserIDIsEnabled); private set => Set(() => TMUserIDIsEnabled, value); }

        public bool TMUserIDIsFocused { get => Get(() => TMUserIDIsFocused); private set => Set(() => TMUserIDIsFocused, value); }

        public bool EmailIsEnabled { get => Get(() => EmailIsEnabled); private set => Set(() => EmailIsEnabled, value); }
		#endregion

		/// <summary>
		/// Turns off the general and email controls, while the TM ID field's enablement stays as it
		/// was set.
		/// </summary>
		public void DisableControls()
		{
			IsEnabled = false;
			EmailIsEnabled = false;
		}

		#region commands
		public ICommand OkDelegateCommand { get; }

        public DelegateCommand<Window> CancelDelegateCommand { get; }

        public DelegateCommand HelpDelegateCommand { get; }
		#endregion

		public bool UpdateUser()
		{
			//Don't allow an empty user name
			if (string.IsNullOrEmpty(UserName))
			{
				_messageService.ShowError(StringResources.AddEditUserDialog_SpecifyName);
				return false;
			}

			//Don't allow 2 users with the same name
			if (_allUserRecords.FirstOrDefault(r => r.FullName == UserName && r != _userRecord) != null)
			{
				_messageService.ShowError(string.Format(StringResources.AddEditUserDialog_NameExists, UserName));
				return false;
			}

			//tm user ID cannot be greater than 50 characters
			if ((TMUserID != null) && TMUserID.Length > 50)
			{
				_messageService.ShowError(string.Format(StringResources.AddEditUserDialog_TmUserIdTooLong, UserName));
				TMUserIDIsFocused = true;
				return false;
			}

			if (_userRecord == null)
			{
				// When adding a user, the new record is available through UserRecord once this
				// returns true.
				_userRecord = new UserRecord();
			}

			_userRecord.FullName = UserName;
			_userRecord.Description = Description;
			_userRecord.PhoneNumber = Phone;

			//Only the current user can change TM user ID
			if (_userRecord.IsCurrentUser)
			{
				_userRecord.TmUserName = TMUserID;
			}

			// Exchange records keep their email untouched, since the field then holds the Exchange
			// display label rather than an address. Otherwise an empty email yields None and any
			// other text yields SmtpRecord, with no format check here.
			if (_userRecord.EmailType != EmailType.ExchangeServer)
			{
				_userRecord.Email = Email;
				_userRecord.EmailType = string.IsNullOrEmpty(Email) ? EmailType.None : EmailType.SmtpRecord;
			}

			return true;
		}

		private void EnableControls()
		{
			IsEnabled = true;
			EmailIsEnabled = true;
		}

		private void SetUserProperties()
		{
			// If the model was passed in then pre-populate the dialog
			if (_userRecord == null)
			{
				return;
			}

			UserName = _userRecord.FullName;
			Description = _userRecord.Description;

			switch (_userRecord.EmailType)
			{
				case EmailType.None:
					Email = "";
					EmailIsEnabled = true;
					break;

				case EmailType.SmtpRecord:
					Email = _userRecord.Email;
					EmailIsEnabled = true;
					break;

				case EmailType.ExchangeServer:
					Email = StringResources.Emailtype_MicrosoftExchange;
					EmailIsEnabled = false;
					break;

				default:
					// Any EmailType outside the three handled values throws ArgumentException
					// during construction.
					throw new System.ArgumentException("Unexpected EmailType value: " + _userRecord.EmailType.ToString(), "value");
			}

			Phone = _userRecord.PhoneNumber;

			//Only the current user can edit its TM ID
			if (_userRecord.IsCurrentUser)
			{
				if (string.IsNullOrEmpty(_userRecord.TmUserName))
				{
					// A current user with no TM ID gets the Windows user ID, written into the
					// record itself as well as the field, before OK is pressed.
					TMUserID = _userRecord.TmUserName = UserUtil.WindowsUserId;
				}
				else
				{
					TMUserID = _userRecord.TmUserName;
				}
			}

			// Non-current users get a disabled TM ID field, which is not filled in from the
			// record.
			TMUserIDIsEnabled = _userRecord.IsCurrentUser;
		}

		private void Execute_CancelDelegateCommand(Window window)
		{
			window.DialogResult = false;
		}

		private void Execute_HelpDelegateCommand()
		{
            _helpService.ShowContextHelp("Add_Edit_User");
		}
	}
}
