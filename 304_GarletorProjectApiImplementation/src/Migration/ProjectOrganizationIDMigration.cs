using System;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// Applies to Project and PackageProject roots but not ProjectTemplate. Only the OrganizationID
    /// on GeneralProjectInfo is removed.
    /// </summary>
    internal class ProjectOrganizationIDMigration : IMigration
    {
        /// <summary>
        /// Migrates the document from pre 4.1 to post 4.1.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            XElement rootElement = document.Root;
            if (rootElement != null)
            {
                if (object.Equals(rootElement.Name.LocalName, "Project") ||
                    object.Equals(rootElement.Name.LocalName, "PackageProject")) // Usually a .pakx is contained inside another project.
                {
                    if (documentVersion < new Version("3.1.0.0"))
                    {
                        XElement generalProjectInfo = rootElement.Element("GeneralProjectInfo");
                        if (generalProjectInfo != null)
                        {
                            XAttribute organizationIdAttribute = generalProjectInfo.Attribute("OrganizationID");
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
