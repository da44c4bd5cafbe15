using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Users
{
	/// <summary>
	/// Lists the contacts of the mail client's (Outlook's) contacts folder for the users dialog to import: the contacts
	/// the user checks come back as <see cref="UserRecords"/>. A contact whose name is already one of
	/// <see cref="AllUserRecords"/> starts unchecked, since importing it only updates that user. Without a mail client,
	/// or without contacts, the dialog tells the user and gives Cancel.
	/// </summary>
	public class ImportUsersDialog : Form
	{
		// The mail client's folder of contacts (olFolderContacts) and its address types.
		private const int ContactsFolder = 10;
		private const string SmtpAddressType = "SMTP";
		private const string ExchangeAddressType = "EX";

		private readonly IMessageService _messageService;
		private readonly CheckedListBox _contactsList;
		private List<UserRecord> _contacts = new List<UserRecord>();

		public ImportUsersDialog(IMessageService messageService)
		{
			_messageService = messageService;

			Text = StringResources.ImportUsersDialog_Title;
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(420, 360);
			MinimumSize = new Size(300, 240);

			var instructions = new Label { Text = StringResources.ImportUsersDialog_Instructions, Dock = DockStyle.Top, Height = 32, Padding = new Padding(6) };
			_contactsList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
			var okButton = new Button { Text = StringResources.ImportUsersDialog_OK, DialogResult = DialogResult.OK, Width = 75 };
			var cancelButton = new Button { Text = StringResources.ImportUsersDialog_Cancel, DialogResult = DialogResult.Cancel, Width = 75 };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(3) };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);

			Controls.Add(_contactsList);
			Controls.Add(instructions);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// The users the users dialog lists already.
		/// </summary>
		public IEnumerable<UserRecord> AllUserRecords { get; set; }

		/// <summary>
		/// The contacts the user checked, as user records.
		/// </summary>
		public IEnumerable<UserRecord> UserRecords
		{
			get { return _contactsList.CheckedIndices.Cast<int>().Select(index => _contacts[index]).ToList(); }
		}

		/// <summary>
		/// Reads the mail client's contacts and shows them; without a mail client or contacts the user is told so and no
		/// window opens (Cancel).
		/// </summary>
		public new DialogResult ShowDialog()
		{
			string error;
			var contacts = ReadContacts(out error);
			if (contacts == null || contacts.Count == 0)
			{
				_messageService.ShowError(error ?? StringResources.ImportUsersDialog_NoContacts);
				return DialogResult.Cancel;
			}
			ShowContacts(contacts);
			return base.ShowDialog();
		}

		/// <summary>
		/// Lists the contacts by name, in name order; a contact that is no user yet starts checked.
		/// </summary>
		internal void ShowContacts(IEnumerable<UserRecord> contacts)
		{
			var existingNames = new HashSet<string>((AllUserRecords ?? Enumerable.Empty<UserRecord>()).Select(record => record.FullName ?? string.Empty), StringComparer.Ordinal);
			_contacts = contacts.Where(contact => !string.IsNullOrWhiteSpace(contact.FullName)).OrderBy(contact => contact.FullName, StringComparer.CurrentCultureIgnoreCase).ToList();
			_contactsList.Items.Clear();
			foreach (var contact in _contacts)
			{
				var text = string.IsNullOrEmpty(contact.Email) ? contact.FullName : contact.FullName + " <" + contact.Email + ">";
				_contactsList.Items.Add(text, !existingNames.Contains(contact.FullName));
			}
		}

		/// <summary>
		/// The checked state of a listed contact (by its place in name order).
		/// </summary>
		internal void SetChecked(int index, bool value)
		{
			_contactsList.SetItemChecked(index, value);
		}

		/// <summary>
		/// Reads the contacts folder of the mail client through its automation object; null with the reason when the
		/// mail client can't be reached.
		/// </summary>
		private static List<UserRecord> ReadContacts(out string error)
		{
			error = null;
			try
			{
				// A runtime without COM activation (Mono) throws here instead of giving null.
				var applicationType = Type.GetTypeFromProgID("Outlook.Application");
				if (applicationType == null)
				{
					error = StringResources.ImportUsersDialog_MailClientNotAvailable;
					return null;
				}

				object application = Activator.CreateInstance(applicationType);
				object session = Invoke(application, "GetNamespace", "MAPI");
				object folder = Invoke(session, "GetDefaultFolder", ContactsFolder);
				object items = Get(folder, "Items");
				int count = Convert.ToInt32(Get(items, "Count"));
				var contacts = new List<UserRecord>();
				// The mail client's collections count from 1; distribution lists and other items have no full name.
				for (int i = 1; i <= count; i++)
				{
					object item = Invoke(items, "Item", i);
					var fullName = GetString(item, "FullName");
					if (string.IsNullOrWhiteSpace(fullName))
					{
						continue;
					}
					var phone = GetString(item, "BusinessTelephoneNumber");
					contacts.Add(new UserRecord
					{
						FullName = fullName,
						Email = GetString(item, "Email1Address"),
						EmailType = ToEmailType(GetString(item, "Email1AddressType")),
						PhoneNumber = string.IsNullOrEmpty(phone) ? GetString(item, "MobileTelephoneNumber") : phone,
						Description = GetString(item, "CompanyName")
					});
				}
				return contacts;
			}
			catch (Exception e) when (e is TargetInvocationException || e is System.Runtime.InteropServices.COMException || e is MissingMemberException
				|| e is NotImplementedException || e is PlatformNotSupportedException)
			{
				error = StringResources.ImportUsersDialog_MailClientNotAvailable + Environment.NewLine + (e.InnerException ?? e).Message;
				return null;
			}
		}

		internal static EmailType ToEmailType(string addressType)
		{
			if (string.Equals(addressType, SmtpAddressType, StringComparison.OrdinalIgnoreCase))
			{
				return EmailType.Smtp;
			}
			if (string.Equals(addressType, ExchangeAddressType, StringComparison.OrdinalIgnoreCase))
			{
				return EmailType.MicrosoftExchange;
			}
			return EmailType.None;
		}

		private static object Invoke(object target, string method, params object[] args)
		{
			return target.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, target, args);
		}

		private static object Get(object target, string property)
		{
			return target.GetType().InvokeMember(property, BindingFlags.GetProperty, null, target, null);
		}

		private static string GetString(object target, string property)
		{
			try
			{
				return Get(target, property) as string;
			}
			catch (TargetInvocationException)
			{
				// Items other than contacts lack some of the contact's properties.
				return null;
			}
			catch (MissingMemberException)
			{
				return null;
			}
		}
	}
}
