using System;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// Delegates the whole conversion. ProjectFilePath must be set before Migrate is called because
    /// it is passed through.
    /// </summary>
    internal class Studio2011Migration : IMigration
    {
        public string ProjectFilePath { get; set; }

        /// <summary>
        /// Migrates the document from pre Studio 2011 to post Studio 2011.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            ProjectConverter.Convert2009Sp3To2011(document, ProjectFilePath);
        }
    }
}
