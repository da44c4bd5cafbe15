using System;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// Removes the ServerConnectionManager element from ProjectTemplate documents older than
    /// 3.1.0.0.
    /// </summary>
    internal class ServerConnectionManagerMigration : IMigration
    {
        /// <summary>
        /// Migrates the document from pre 4.1 to post 4.1.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            XElement rootElement = document.Root;
            if (rootElement != null && object.Equals(rootElement.Name.LocalName, "ProjectTemplate"))
            {
                if (documentVersion < new Version("3.1.0.0"))
                {
                    XElement serverConnectionManager = rootElement.Element("ServerConnectionManager");
                    if (serverConnectionManager != null)
                    {
                        serverConnectionManager.Remove();
                    }
                }
            }
        }
    }
}
