/*
 * Supplies the current operating-system user name, with any separator-delimited prefix removed.
 */
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
    internal class CurrentUsernameProvider : ICurrentUsernameProvider
    {
        public string GetCurrentUsername()
        {
            return Path.GetFileName(Environment.UserName);
        }
    }
}
