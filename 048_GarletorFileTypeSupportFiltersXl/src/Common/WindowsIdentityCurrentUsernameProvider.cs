using System.IO;
using System.Security.Principal;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
	internal class WindowsIdentityCurrentUsernameProvider : ICurrentUsernameProvider
	{
		public string GetCurrentUsername()
		{
			// Drops the domain part, so "DOMAIN\name" becomes "name".
			return Path.GetFileName(WindowsIdentity.GetCurrent().Name);
		}
	}
}
