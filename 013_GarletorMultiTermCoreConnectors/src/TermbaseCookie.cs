/*
 * Parses a termbase cookie shaped name|*|guid|+|privilege, with an optional |||FL suffix, into
 * name, GUID, privilege and force-local flag; empty or non-matching input throws.
 */
using System;
using System.Text.RegularExpressions;

namespace Garletor.MultiTerm.Core.Connectors
{
	/// <summary>
	/// Allows to parse a cookie describing a termbase object in termbase search
	/// </summary>
	public class TermbaseCookie
	{
		public string TermbaseNameOrPath {get;set;}

		public ServerPrivilege ServerPrivilege {get;set;}

		public string Guid {get;set;}

		public bool ForceLocal {get;set;}

		public static TermbaseCookie Parse(string termbaseCookieString)
		{
			if (string.IsNullOrEmpty(termbaseCookieString)) 
			{
                throw new ArgumentNullException("termbaseCookieString");
			}

			// Name and guid are greedy, so they split at the last usable separators; for example
			// "Tb|*|abc|+|2|||FL" gives Tb, abc, 2 and FL.
			var re = new Regex(@"(?<name>.+)\|\*\|(?<guid>.+)\|\+\|(?<priv>[^\|]+)(?<fl>\|\|\|FL)?");

			var m = re.Match(termbaseCookieString);
			if (!m.Success)
			{
				throw new ArgumentException(string.Format("Invalid termbase cookie: '{0}'", termbaseCookieString), "termbaseCookieString");
			}

			var cookie = new TermbaseCookie();

			cookie.ForceLocal = m.Groups["fl"].Success;
			cookie.Guid       = m.Groups["guid"].Value;
			// Non-numeric privilege text makes Convert.ToInt32 throw; 2 maps to SuperUser.
			cookie.ServerPrivilege = (ServerPrivilege) Convert.ToInt32(m.Groups["priv"].Value);
			cookie.TermbaseNameOrPath = m.Groups["name"].Value;

			return cookie;
		}
	}
}
