using System.Globalization;
using Garletor.MultiTerm.Core.Connectors;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Makes the cookie that addresses one termbase in a server session: the termbase's physical database name, the
    /// session's user cookie and the user's privilege, as "name|*|guid|+|privilege", followed by "|||FL" when the
    /// session is forced local (the form <see cref="TermbaseCookie.Parse"/> reads back).
    /// </summary>
    public static class TermbaseCookieGeneration
    {
        public static string GetTermbaseCookie(string physicalDBName, string userCookie, ServerPrivilege privilege)
        {
            UserCookie user = UserCookie.Parse(userCookie);
            return physicalDBName + "|*|" + user.Guid + "|+|" + ((int)privilege).ToString(CultureInfo.InvariantCulture)
                + (user.ForceLocal ? "|||FL" : string.Empty);
        }
    }
}
