using Garletor.MultiTerm.Kernel.Core;
using Garletor.MultiTerm.Kernel.Core.Data;

namespace Garletor.MultiTerm.Kernel.Local.Data
{
    public class LocalTermbaseDataAccess : ITermbaseDataAccess
    {
        public LocalTermbaseDataAccess(string termbaseFilePath)
        {
            // On a null or empty path TermbaseFilePath stays null rather than being set to an
            // empty string.
            if (!string.IsNullOrEmpty(termbaseFilePath))
            {
                TermbaseFilePath = termbaseFilePath;
            }
        }

        public string TermbaseFilePath { get; private set; }
    }
}
