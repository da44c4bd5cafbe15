/*
 * Parses a user cookie: a GUID with an optional |||FL suffix that sets ForceLocal.
 */
using System;
using System.Text.RegularExpressions;

namespace Garletor.MultiTerm.Core.Connectors
{
	/// <summary>
	/// Allows to parse a cookie describing a user in termbase search
	/// </summary>
	public class UserCookie
	{
		public string Guid       {get;set;}

		public bool   ForceLocal {get;set;}

		public static UserCookie Parse(string userCookieString)
		{
			if (string.IsNullOrEmpty(userCookieString))
			{
				throw new ArgumentNullException("userCookieString");
			}

			// Unanchored, so the GUID is the first run without '|', and FL counts only right after
			// it: "abc|||FL" sets FL, while "abc|x|||FL" gives abc without FL.
			var re = new Regex(@"(?<guid>[^\|]+)(?<fl>\|\|\|FL)?");

			var m = re.Match(userCookieString);
			if (!m.Success)
			{
				throw new ArgumentException(
				    string.Format("Invalid user cookie: '{0}'", userCookieString), "userCookieString");
			}

			var cookie = new UserCookie();

			cookie.ForceLocal = m.Groups["fl"].Success;
			cookie.Guid       = m.Groups["guid"].Value;

			return cookie;
		}
	}
}
