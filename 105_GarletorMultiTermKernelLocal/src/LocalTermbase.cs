using Garletor.MultiTerm.Kernel.Core.Data;
using Garletor.MultiTerm.Kernel.Local.Data;

namespace Garletor.MultiTerm.Kernel.Local
{
    public class LocalTermbase : Garletor.MultiTerm.Kernel.Core.AbstractTermbase
    {
        public LocalTermbase(string termbaseFilePath) : base(termbaseFilePath)
        {
        }

        protected override ITermbaseDataAccess GetTermbaseDal()
        {
            // TermbaseName is passed where the data-access constructor expects a file path, so the
            // local store is located by that name.
            return new LocalTermbaseDataAccess(TermbaseName);
        }
    }
}
