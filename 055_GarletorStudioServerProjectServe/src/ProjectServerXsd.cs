/*
 * XML namespaces that the contracts and the service use on the wire. The values, not the constant
 * names, go into messages, so changing one breaks compatibility with peers using the old
 * namespace. Being const, they are compiled into callers.
 */
namespace Garletor.StudioServer.ProjectServer.Contracts
{
    public static class ProjectServerXsd
    {
        public const string ProjectServer2014Namespace = "http://garletor.com/projectserver/2014";

        public const string ProjectServer2010NamespaceUri = "http://garletor.com/projectserver/2010";

        public const string ProjectServer2011Namespace = "http://garletor.com/commute/2011";

        public const string NoNameSpace = "http://schemas.datacontract.org/2004/07/Garletor.ProjectServer.Contracts.Commute";

        public const string CommuteContractNoNameSpace = "http://schemas.datacontract.org/2004/07/Garletor.Commute.Contracts";
    }
}
