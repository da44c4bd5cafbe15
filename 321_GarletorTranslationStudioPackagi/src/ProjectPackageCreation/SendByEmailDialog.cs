using System;
using System.Reflection;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
	/// <summary>
	/// Writes a mail message of a package in the mail client (Outlook, through its automation object): the package
	/// attached, addressed to the user it is assigned to, with the subject and comment given. The message is shown for
	/// the user to send, or sent at once.
	/// </summary>
	public class SendByEmailDialog : IDisposable
	{
		private const string OutlookProgId = "Outlook.Application";

		/// <summary>Outlook's item type of a mail message (olMailItem).</summary>
		private const int MailItem = 0;

		private object _outlook;

		public string Subject { get; set; }

		public string AttachmentPath { get; set; }

		public IUser SendToUser { get; set; }

		public string Comment { get; set; }

		/// <summary>
		/// The mail client can be used where Outlook's automation class is registered on this machine.
		/// </summary>
		public static bool CanUseOutlook()
		{
			return Type.GetTypeFromProgID(OutlookProgId) != null;
		}

		public void ConnectToOutlook()
		{
			var outlookType = Type.GetTypeFromProgID(OutlookProgId);
			if (outlookType == null)
			{
				throw new InvalidOperationException(StringResources.SendByEmailDialog_NoMailClient);
			}
			_outlook = Activator.CreateInstance(outlookType);
		}

		/// <summary>
		/// Makes the message; it is sent at once where <paramref name="send"/> is set, else shown for the user to send.
		/// </summary>
		public void NewMailMessage(bool send)
		{
			if (_outlook == null)
			{
				throw new InvalidOperationException(StringResources.SendByEmailDialog_NoMailClient);
			}

			var mail = Invoke(_outlook, "CreateItem", MailItem);
			Set(mail, "Subject", Subject ?? string.Empty);
			Set(mail, "Body", Comment ?? string.Empty);
			if (!string.IsNullOrEmpty(SendToUser?.Email))
			{
				Set(mail, "To", SendToUser.Email);
			}
			if (!string.IsNullOrEmpty(AttachmentPath))
			{
				Invoke(Get(mail, "Attachments"), "Add", AttachmentPath);
			}

			if (send)
			{
				Invoke(mail, "Send");
			}
			else
			{
				Invoke(mail, "Display", false);
			}
		}

		public void CloseOutlookConnection()
		{
			if (_outlook != null && System.Runtime.InteropServices.Marshal.IsComObject(_outlook))
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(_outlook);
			}
			_outlook = null;
		}

		public void Dispose()
		{
			CloseOutlookConnection();
		}

		private static object Invoke(object target, string method, params object[] args)
		{
			return target.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, target, args);
		}

		private static object Get(object target, string property)
		{
			return target.GetType().InvokeMember(property, BindingFlags.GetProperty, null, target, null);
		}

		private static void Set(object target, string property, object value)
		{
			target.GetType().InvokeMember(property, BindingFlags.SetProperty, null, target, new[] { value });
		}
	}
}
