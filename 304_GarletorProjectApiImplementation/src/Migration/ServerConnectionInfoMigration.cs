using System;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// Removes the whole ServerConnectionInfo element from ProjectServer documents older than
    /// 3.1.0.0.
    /// </summary>
    internal class ServerConnectionInfoMigration : IMigration
    {
        /// <summary>
        /// Migrates the document from pre 4.1 to post 4.1.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            XElement rootElement = document.Root;
            if (rootElement != null && object.Equals(rootElement.Name.LocalName, "ProjectServer"))
            {
                if (documentVersion < new Version("3.1.0.0"))
                {
                    XElement serverConnectionInfo = rootElement.Element("ServerConnectionInfo");
                    if (serverConnectionInfo != null)
                    {
                        serverConnectionInfo.Remove();
                    }
                }
            }
        }
    }
}
