using System;
using System.Xml.Linq;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// A step that brings a project, template or project list file of an older version up to date;
    /// each step checks the root and the versions it applies to itself.
    /// </summary>
    internal interface IMigration
    {
        /// <param name="document">The document to migrate, changed in place.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        void Migrate(XDocument document, Version documentVersion);
    }
}
