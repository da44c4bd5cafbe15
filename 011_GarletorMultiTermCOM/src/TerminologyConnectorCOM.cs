namespace Garletor.MultiTerm.COM
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM object for the search access a termbase is searched through: it carries the core access between the search
    /// parameters COM clients hand on.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("GarletorMultiTermCOM180.TerminologyConnector")]
    public class TerminologyConnectorCOM : ITermbaseSearchAccess
    {
        public Garletor.MultiTerm.Core.Common.Search.ITermbaseSearchAccess CoreSearchAccess { get; set; }
    }
}
