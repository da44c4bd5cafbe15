using ICSharpCode.Decompiler.Metadata;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.Baml;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.IlSpyBamlDecompiler.BamlResourceEntryNode;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ICSharpCode.Decompiler.Util;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Wpf
{
    /// <summary>
    /// This class is used to parse dotnet resources (wpf resources) from a PEFile
    /// </summary>
    internal class WpfResourceParser
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly CommonSettings _settings;
        private readonly IBilingualContentHandler _bilingualContentHandler;

        public WpfResourceParser(GarletorFrameworkService garletorFrameworkService, CommonSettings settings, IBilingualContentHandler bilingualContentHandler)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _settings = settings;
            _bilingualContentHandler = bilingualContentHandler;
        }

        public void Parse(PEFile assemblyModule, UniversalAssemblyResolver assemblyModuleResolver)
        {
            // The .g.resources stream holds the compiled XAML; every other .resources stream is
            // treated as a string table.
            var (resxResources, embeddedResource) = ExtractResourcesFromModule(assemblyModule.Resources);

            // For example, entry IdLabel of Student.StudentNameCaptions.resources is stored under
            // Student.StudentNameCaptions.IdLabel; XAML matching removes entries from this
            // dictionary as they are used.
            var localizableStringsFromResxFiles = GetLocalizableStringsFromResxFiles(resxResources);
            
            // Tables containing WinForms designer keys mean the assembly mixes both UI stacks, and
            // parsing stops with an exception before anything is emitted.
            if (LocalizableStringsAreFromWinForms(localizableStringsFromResxFiles))
            {
                throw new FileTypeSupportException(StringResources.CannotParseMixedDlls);
            }

            // Use the ".g.resources" as it contains the compiled controls
            var embeddedResourceStream = embeddedResource.TryOpenStream();
            // Each entry of the .g.resources table is keyed by its resource path, and as cast
            // below its value must be a Stream.
            var resourceFile = new ResourcesFile(embeddedResourceStream);

            foreach (var entry in resourceFile)
            {
                var stream = (Stream)entry.Value;
                // Entries without a BAML header are skipped, so only compiled XAML produces
                // paragraph units in this loop.
                if (BamlReader.IsBamlHeader(stream))
                {
                    // Strings matched in this entry are grouped under a file context named by the
                    // entry key.
                    var (currentFileContextInfo, currentFileStructureInfo) = CreateFileContextTypesForParagraph(entry.Key);

                    var targetDoc = BamlReader.ReadDocument(stream, CancellationToken.None);

                    var decompiler = new XamlDecompiler();
                    var typeSystem = new BamlDecompilerTypeSystem(assemblyModule, assemblyModuleResolver);
                    
                    var xamlResourceFile = decompiler.Decompile(typeSystem, targetDoc, CancellationToken.None, new BamlDecompilerOptions(), null);

                    // Matching removes the used strings from localizableStringsFromResxFiles, so a
                    // string referenced by two BAML entries is emitted only under the first one
                    // enumerated.
                    var localizableStringsFromXaml = ExtractLocalizableStringsFromXaml(xamlResourceFile, localizableStringsFromResxFiles);
                    
                    foreach (var localizableString in localizableStringsFromXaml)
                    {
                        var paragraphUnit = CreateParagraphUnitForLocalizableString(localizableString, currentFileContextInfo, currentFileStructureInfo);
                        _bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);
                    }
                }
            }
            
            // After parsing we need to add the all remaining localizable strings that came only from resx files
            // This is because the user can use the same resource file for multiple wpf controls, or not use all the entries in the file
            var groupedByResourceFile = localizableStringsFromResxFiles.GroupBy(sr => sr.Value.ResourceFile);

            // Groups are keyed by the full resource name, such as
            // Student.StudentNameCaptions.resources, which also names the file context for these
            // leftovers.
            foreach (var group in groupedByResourceFile)
            {
                var (currentFileContextInfo, currentFileStructureInfo) = CreateFileContextTypesForParagraph(group.Key);

                foreach (var keyValue in group)
                {
                    // Non-string table values were stored as null and are not emitted.
                    if (keyValue.Value.Value != null)
                    {
                        var paragraphUnit = CreateParagraphUnitForLocalizableString(keyValue.Value, currentFileContextInfo, currentFileStructureInfo);

                        _bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);
                    }
                }
            }
        }

        private bool LocalizableStringsAreFromWinForms(IDictionary<string, StringFromResx> localizableStringsFromResxFiles)
        {
            // >>$this.Type and >>$this.Name are keys that the WinForms designer writes into form
            // resx files, and a single such key in any table is enough.
            return localizableStringsFromResxFiles.Any(localizableString =>
                    localizableString.Value.Key.Equals(">>$this.Type", StringComparison.Ordinal) ||
                    localizableString.Value.Key.Equals(">>$this.Name", StringComparison.Ordinal)
                );
        }

        private (IContextInfo currentFileContextInfo, IStructureInfo currentFileStructureInfo) CreateFileContextTypesForParagraph(string fileName)
        {
            var currentFileContextInfo = _garletorFrameworkService.CreateContextInfo("resourceFileName", "F", "File", fileName, Color.Gray);
            var currentFileStructureInfo = _garletorFrameworkService.CreateFileStructureInfo(fileName);

            return (currentFileContextInfo, currentFileStructureInfo);
        }

        private IParagraphUnit CreateParagraphUnitForLocalizableString(StringFromResx localizableString, IContextInfo fileContextInfo, IStructureInfo fileStructureInfo)
        {
            // NodeType holds the XAML element name set during matching; strings emitted in the
            // leftover pass never got one, so an empty string is passed here.
            var contextInfo = ContextInfoFactory.CreateContextInfo(localizableString.NodeType ?? "", localizableString.Key, _garletorFrameworkService.CreateContextInfo);

            contextInfo.SetMetaData("resourceKey", localizableString.Key);
            contextInfo.SetMetaData("resourceFileName", localizableString.ResourceFile);

            var details = _garletorFrameworkService.CreateStandardContextInfo(localizableString.NodeType, localizableString.Key, localizableString.Key);

            var structureInfo = _garletorFrameworkService.StructureInfo(details, true, fileStructureInfo);

            // The text is built first, with contextInfo also handed to the hot-key splitting, and
            // the context and structure information is attached afterwards.
            var paragraphUnit = CreateParagraphUnit(localizableString.Value, contextInfo);

            paragraphUnit.AddContextInfo(contextInfo);

            paragraphUnit.AddContextInfo(fileContextInfo);

            paragraphUnit.AddStructureInfo(structureInfo);

            return paragraphUnit;
        }

        public IParagraphUnit CreateParagraphUnit(string localizableString, IContextInfo contextInfo)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();

            // With the option off, the whole string becomes one text item, so _Save stays _Save;
            // with it on, ParserHelper splits the text around '_', the WPF access-key marker.
            if (!_settings.ConvertHotKeyCharacterToPlaceholder)
            {
                paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(localizableString));
                return paragraphUnit;
            }

            // We support only the '_' character
            ParserHelper.SplitTextIntoMarkupData(paragraphUnit, localizableString, '_', _garletorFrameworkService, contextInfo);

            return paragraphUnit;
        }

        private IDictionary<string, StringFromResx> GetLocalizableStringsFromResxFiles(IEnumerable<Resource> resources)
        {
            var localizableStringsFromResxFiles = new Dictionary<string, StringFromResx>();

            foreach (var resource in resources)
            {
                // Each table is read with ResourcesFile, and entries whose value is not a string
                // get a null Value through the as-cast.
                var resourceStream = resource.TryOpenStream();
                var resourcesFile = new ResourcesFile(resourceStream);

                foreach (var pair in resourcesFile)
                {
                    // Read the resource and save the localizable strings
                    var resourceFile = resource.Name.Substring(0, resource.Name.LastIndexOf(".resources", StringComparison.Ordinal));

                    // Add throws on a repeated key, and the dot join can collide: entry C of
                    // A.B.resources and entry B.C of A.resources both give A.B.C.
                    localizableStringsFromResxFiles.Add(resourceFile + '.' + pair.Key, new StringFromResx{Key = pair.Key, Value = pair.Value as string, ResourceFile = resource.Name});
                }
            }

            return localizableStringsFromResxFiles;
        }

        private IEnumerable<StringFromResx> ExtractLocalizableStringsFromXaml(XDocument xamlResourceFile, IDictionary<string, StringFromResx> localizableStringsFromResxFiles)
        {
            // Find the namespaces that are defined in the xaml
            var xamlNamespaces = ExtractNamespacesMappings(xamlResourceFile.Root);

            var stringsFromResxFilesUsed = new List<StringFromResx>();

            // We only care of the x:Static markup extensions
            var xamlElements = xamlResourceFile.Root?.Descendants().ToList();
            if (xamlElements == null)
            {
                return stringsFromResxFilesUsed;
            }

            // Descendants() leaves out the root element, so x:Static attributes on the root itself
            // are never examined.
            foreach (var element in xamlElements)
            {
                var controlName = element.Name.LocalName;

                foreach (var attribute in element.Attributes())
                {
                    // Only attribute values beginning with {x:Static are considered; other markup
                    // extensions are ignored.
                    if (!attribute.Value.StartsWith("{" + "x:Static", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    // Remove the '}' and '{' characters
                    var attributeIsXStaticResource = attribute.Value.Split(' ').ElementAt(1).Split(':').Select(p => p.Trim("{}".ToCharArray())).ToList();

                    // {x:Static Student:StudentNameCaptions.IdLabel} or {x:Static Student:StudentNameCaptions:IdLabel}
                    if (attributeIsXStaticResource.Count != 2)
                    {
                        // Trace: {x:Static Student:StudentNameCaptions.IdLabel} splits on the
                        // space to Student:StudentNameCaptions.IdLabel}, then on the colon, with
                        // braces trimmed, to [Student, StudentNameCaptions.IdLabel]; the form with
                        // a second colon gives three parts and lands here.
                        continue;
                    }

                    // Create the string key and get its localization object
                    var studentKey = attributeIsXStaticResource[0];
                    var captionKey = attributeIsXStaticResource[1];

                    // Prefixes that are not a clr-namespace mapping declared on the root element
                    // are skipped.
                    if (!xamlNamespaces.TryGetValue(studentKey, out var nameSpace))
                    {
                        continue;
                    }
                    // With the prefix Student mapped to Student, this gives
                    // Student.StudentNameCaptions.IdLabel, the same key shape that
                    // GetLocalizableStringsFromResxFiles builds.
                    var localizableFileKey = nameSpace + '.' + captionKey;

                    if (localizableStringsFromResxFiles.TryGetValue(localizableFileKey, out var localizableStringFromResxFile))
                    {
                        // StringFromResx is a struct, so TryGetValue returned a copy; NodeType is
                        // set on that copy, and that copy is the one added to the result list.
                        localizableStringFromResxFile.NodeType = controlName;

                        stringsFromResxFilesUsed.Add(localizableStringFromResxFile);

                        // Removing the key keeps the string out of later BAML entries and out of
                        // the leftover pass in Parse.
                        localizableStringsFromResxFiles.Remove(localizableFileKey);
                    }
                }
            }
            return stringsFromResxFilesUsed;
        }

        // Extracts the namespace mapping from the xaml file
        // Key => standard namespace name, Value => namespace mapping
        private static IDictionary<string, string> ExtractNamespacesMappings(XElement root)
        {
            var namespaceMappings = new Dictionary<string, string>();

            foreach (XAttribute xmlns in root.Attributes())
            {
                if (!xmlns.Value.Contains("clr-namespace:"))
                {
                    continue;
                }

                var nameSpace = xmlns.Value.Split(';');
                // For example, xmlns:Student with value clr-namespace:Student.Views;assembly=Lib
                // maps Student to Student.Views, and the part after ';' is dropped.
                var xaml = nameSpace[0].Substring("clr-namespace:".Length);

                var key = xaml;
                
                namespaceMappings.Add(xmlns.Name.LocalName, key);
            }

            return namespaceMappings;
        }

        private static (IEnumerable<Resource> resxResources, Resource embeddedResource) ExtractResourcesFromModule(IEnumerable<Resource> resources)
        {
            Resource gResourceFile = null;
            var resxResources = new List<Resource>();
            foreach (var resource in resources)
            {
                // A name ending in .g.resources also ends in .resources, so this check must come
                // first; if several names match, the last one enumerated is kept.
                if (resource.Name.EndsWith(".g.resources", StringComparison.Ordinal))
                {
                    // Should only find one
                    gResourceFile = resource;
                }
                else if (resource.Name.EndsWith(".resources", StringComparison.Ordinal))
                {
                    resxResources.Add(resource);
                }
            }

            // Without a .g.resources resource there is no compiled XAML to match against, so
            // parsing fails here.
            if (gResourceFile == null)
            {
                throw new Exception("Resources should include a file with nested wpf controls");
            }

            return (resxResources, gResourceFile);
        }

        // This class holds all the details of a localizable string extracted from a resource file
        private struct StringFromResx
        {
            /// <summary>
            /// The entry key as stored in its table, without the resource name prefix.
            /// </summary>
            public string Key { get; set; }

            public string Value { get; set; }

            public string ResourceFile { get; set; }

            /// <summary>
            /// The local name of the XAML element whose attribute referenced the string; it stays
            /// null until the string is matched.
            /// </summary>
            public string NodeType { get; set; }
        }
    }
}
