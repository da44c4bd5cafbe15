using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships
{
    /// <summary>
    /// Reads the relationships of a package's parts: those of the package itself and those of a
    /// part, from its "_rels" file beside it. A part without relationships has none.
    /// </summary>
    internal class RelationshipsFileProcessor
    {
        private const string ExternalTargetMode = "External";

        private readonly IFileService _fileService;
        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly RelationshipsContext _relationshipsContext;

        public RelationshipsFileProcessor(IFileService fileService, IXmlDocumentService xmlDocumentService, RelationshipsContext relationshipsContext)
        {
            _fileService = fileService;
            _xmlDocumentService = xmlDocumentService;
            _relationshipsContext = relationshipsContext;
        }

        /// <summary>
        /// The package's own relationships (its "_rels/.rels"), with targets under the given
        /// unpacked package folder.
        /// </summary>
        public virtual Relationships ExtractTopLevelRelationships(string extractedArchivePath)
        {
            return Extract(RelationshipsUtils.DetermineTopLevelRelationshipFilePath(extractedArchivePath), extractedArchivePath);
        }

        /// <summary>
        /// The relationships of the part at the given path, with targets resolved from its folder.
        /// </summary>
        public virtual Relationships ExtractRelationshipsForFile(string filePath)
        {
            return Extract(RelationshipsUtils.DetermineRelationshipFilePath(filePath), Path.GetDirectoryName(filePath));
        }

        /// <summary>
        /// The target, as written, of the part's first relationship of the given type; null when it
        /// has none.
        /// </summary>
        public virtual string LoadTargetFromRelationship(string filePath, string relationshipType)
        {
            return ExtractRelationshipsForFile(filePath).GetRelationship(new[] { relationshipType })?.Target;
        }

        private Relationships Extract(string relationshipsFilePath, string targetBaseFolder)
        {
            if (_relationshipsContext.TryGetRelationshipsForFile(relationshipsFilePath, out var cachedRelationships))
            {
                return cachedRelationships;
            }

            var relationships = new Relationships();
            if (_fileService.FileExists(relationshipsFilePath))
            {
                var document = _xmlDocumentService.Load(relationshipsFilePath);
                foreach (var element in document.Root?.Elements().Where(element => element.Name.LocalName == "Relationship") ?? Enumerable.Empty<XElement>())
                {
                    relationships.AddRelationship(CreateRelationship(element, targetBaseFolder));
                }
            }

            _relationshipsContext.StoreRelationshipsForFile(relationshipsFilePath, relationships);
            return relationships;
        }

        private static Relationship CreateRelationship(XElement element, string targetBaseFolder)
        {
            var target = (string)element.Attribute("Target") ?? string.Empty;
            var targetMode = (string)element.Attribute("TargetMode");
            var unescapedTarget = UnescapeTarget(target);

            return new Relationship
            {
                Id = (string)element.Attribute("Id"),
                Type = (string)element.Attribute("Type"),
                Target = unescapedTarget,
                TargetWithUrlEscapes = target,
                TargetMode = targetMode,
                FullTargetPath = ExternalTargetMode.Equals(targetMode, StringComparison.OrdinalIgnoreCase)
                    ? null
                    : ResolveTargetPath(unescapedTarget, targetBaseFolder)
            };
        }

        private static string UnescapeTarget(string target)
        {
            try
            {
                return Uri.UnescapeDataString(target);
            }
            catch (UriFormatException)
            {
                return target;
            }
        }

        /// <summary>
        /// Targets are relative to the part's folder; one starting with '/' is relative to the
        /// package root: the nearest folder above that holds "[Content_Types].xml".
        /// </summary>
        private static string ResolveTargetPath(string target, string targetBaseFolder)
        {
            if (string.IsNullOrEmpty(targetBaseFolder))
            {
                return target;
            }

            var relativeTarget = target.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
            if (target.StartsWith("/", StringComparison.Ordinal))
            {
                var packageRoot = FindPackageRoot(targetBaseFolder) ?? targetBaseFolder;
                return Path.GetFullPath(Path.Combine(packageRoot, relativeTarget.TrimStart(Path.DirectorySeparatorChar)));
            }

            return Path.GetFullPath(Path.Combine(targetBaseFolder, relativeTarget));
        }

        private static string FindPackageRoot(string folder)
        {
            for (var directory = new DirectoryInfo(folder); directory != null; directory = directory.Parent)
            {
                if (File.Exists(Path.Combine(directory.FullName, "[Content_Types].xml")))
                {
                    return directory.FullName;
                }
            }

            return null;
        }
    }
}
