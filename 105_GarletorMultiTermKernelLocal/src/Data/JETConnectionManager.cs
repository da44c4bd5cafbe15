/*
 * Holds an OLE DB Jet connection string template whose {0} slot takes a database file path.
 */
using System.Data.OleDb;

namespace Garletor.MultiTerm.Kernel.Local.Data
{
    internal class JETConnectionManager
    {
        private const string _connectionStringTemplate = "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Registry Path=Software\\Drarovex\\MultiTerm;Data Source={0}";
    }
}
