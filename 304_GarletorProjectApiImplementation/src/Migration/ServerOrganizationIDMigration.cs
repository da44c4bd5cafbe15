/*
 * Removes the OrganizationID attribute from each direct child of Projects in a ProjectServer
 * document older than 3.1.0.0. Other roots, newer versions, a missing Projects element, and
 * children without the attribute are left unchanged.
 */
using System;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    internal class ServerOrganizationIDMigration : IMigration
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
                    XElement projects = rootElement.Element("Projects");
                    if (projects != null)
                    {
                        // Only attributes are removed, so the element enumeration is not disturbed
                        // and every project child is visited; elements nested below them are not
                        // touched.
                        foreach (XElement project in projects.Elements())
                        {
                            XAttribute organizationIdAttribute = project.Attribute("OrganizationID");
                            if (organizationIdAttribute != null)
                            {
                                organizationIdAttribute.Remove();
                            }
                        }
                    }
                }
            }
        }
    }
}
