using System.Text.RegularExpressions;

namespace Garletor.TranslationStudio.ProjectManagement.Customers
{
	/// <summary>
	/// The checks the customer and user dialogs make on what is typed in: an e-mail address (a name, an @ and a
	/// domain with a dot) and a phone number (digits with spaces, dashes, dots, brackets and a leading +).
	/// </summary>
	internal static class Util
	{
		private static readonly Regex Email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
		private static readonly Regex Phone = new Regex(@"^\+?[0-9 ().\-/]*[0-9][0-9 ().\-/]*$");

		public static bool IsValidEmail(string email)
		{
			return email != null && Email.IsMatch(email.Trim());
		}

		public static bool IsValidPhone(string phone)
		{
			return phone != null && Phone.IsMatch(phone.Trim());
		}
	}
}
