using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// A user as the package screens name them.
	/// </summary>
	public static class UserHelper
	{
		/// <summary>The user's full name, else the user id; no user reads as no name.</summary>
		public static string GetDisplayName(this IUser user)
		{
			if (user == null)
			{
				return string.Empty;
			}
			return string.IsNullOrEmpty(user.FullName) ? user.UserId : user.FullName;
		}
	}
}
