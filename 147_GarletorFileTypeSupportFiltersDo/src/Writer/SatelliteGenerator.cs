/*
 * Builds a satellite assembly that carries the translated resources and mirrors the identity of
 * the source assembly. The constructor reads the name, the public key and selected assembly
 * attributes from the open PEFile, and turns them into an AssemblyInfo syntax tree that includes
 * the target culture. Callers open a resource with DefineActiveResource and then add entries with
 * WriteResource, which always go to the most recently defined resource. Generate serializes each
 * resource into its memory stream and compiles them with Roslyn into a delay-signed library in the
 * working directory. It then disposes every stream, so it is meant to be called once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using ICSharpCode.Decompiler.Metadata;
using ICSharpCode.Decompiler.TypeSystem;
using ICSharpCode.Decompiler.TypeSystem.Implementation;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer
{
    // Creates a satellite assembly at the end of processing a source assembly
    // containing all of its resource data populated.
    internal class SatelliteGenerator
    {
        private readonly string _assemblyDirectory;
        /// <summary>
        /// For a module named App, the base name is App.resources and the file name is
        /// App.resources.dll.
        /// </summary>
        private readonly string _assemblyBaseName;
        private readonly string _assemblyFileName;
        private readonly string _culture;
        private readonly SyntaxTree _assemblyInfo;
        /// <summary>
        /// Holds the default value when the source assembly has no public key.
        /// </summary>
        private readonly ImmutableArray<byte> _publicKey;
        /// <summary>
        /// Kept in definition order; the last entry is the active resource that WriteResource
        /// targets.
        /// </summary>
        private readonly List<ResourceData> _resourcesToWrite;

        #region Constructors

        public SatelliteGenerator(string assemblyDirectory, PEFile module, string culture)
        {
            _assemblyDirectory = assemblyDirectory;
            _assemblyBaseName = module.Name + ".resources";
            _assemblyFileName = _assemblyBaseName + ".dll";
            _resourcesToWrite = new List<ResourceData>();
            _culture = culture;

            var assemblyDefinition = module.Metadata.GetAssemblyDefinition();
            _publicKey = GetPublicKey(module, assemblyDefinition);
            _assemblyInfo = BuildAssemblyInfo(module);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each call appends a new entry, even if the name repeats, and makes it the active
        /// resource.
        /// </summary>
        public void DefineActiveResource(string resourceName)
        {
            var data = new ResourceData(resourceName);
            _resourcesToWrite.Add(data);
        }

        public void WriteResource(string key, string value)
        {
            // Requires an earlier DefineActiveResource call, because Last() throws on an empty
            // list.
            _resourcesToWrite.Last().Writer.AddResource(key, value);
        }

        /// <summary>
        /// Non-string values, such as a RightToLeft enum or a bool, are serialized by
        /// ResourceWriter.
        /// </summary>
        public void WriteResource(string key, object value)
        {
            _resourcesToWrite.Last().Writer.AddResource(key, value);
        }

        public string Generate()
        {
            var targetPath = Path.Combine(_assemblyDirectory, _assemblyFileName);
            try
            {
                foreach (var resourceData in _resourcesToWrite)
                {
                    // Generate writes the resource header and data into the memory stream;
                    // rewinding lets the compiler read the stream from the start.
                    resourceData.Writer.Generate();
                    resourceData.Stream.Seek(0, SeekOrigin.Begin);
                }
     
                GenerateAssembly(targetPath);

                return targetPath;
            }
            finally
            {
                // Runs even when compilation fails, so the resource writers and streams are always
                // released, and a second Generate would find them disposed.
                foreach (var resourceData in _resourcesToWrite)
                {
                    resourceData.Dispose();
                }
            }
        }

        private void GenerateAssembly(string targetPath)
        {
            // The core library that contains System.Object is the only metadata reference the
            // AssemblyInfo code needs.
            var locationPath = typeof(object).Assembly.Location;

            // The "reference assembly" feature in the compiler is enabled by default, the Roslyn compiler will remove any code references
            // from the final assembly to keep it small. To turn it off we supply MetadataImageKind.Assembly to ensure the complete assembly is used.
            // Reference: https://github.com/dotnet/roslyn/issues/38004
            var coreReference = MetadataReference.CreateFromFile(locationPath, new MetadataReferenceProperties(MetadataImageKind.Assembly));

            // The query is lazy and is only evaluated during Emit, before the finally block
            // disposes the streams; true marks each resource as public.
            var resources = _resourcesToWrite.Select(d => new ResourceDescription(d.Name, () => d.Stream, true));

            // Uses the source public key with delay signing, so the output carries the key but no
            // signature; DllSigner signs it afterwards. Deterministic builds give identical bytes
            // for identical input.
            var compilationOptions = new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary,
                cryptoKeyFile: null,
                cryptoPublicKey: _publicKey,
                cryptoKeyContainer: null,
                deterministic: true,
                allowUnsafe: false,
                strongNameProvider: null, 
                delaySign: true);

            var compilation = CSharpCompilation.Create(_assemblyBaseName, new[] { _assemblyInfo }, new[] { coreReference }, compilationOptions);
            // Arguments ask for a version resource, built from the assembly attributes, and keep
            // the default manifest.
            using (var win32Resources = compilation.CreateDefaultWin32Resources(true, false, null, null))
            {
                if (File.Exists(targetPath))
                {
                    File.Delete(targetPath);
                }
                using (var stream = File.Open(targetPath, FileMode.Create, FileAccess.ReadWrite))
                {
                    // The embedded resources are passed as manifest resources under their defined
                    // names; any failure to emit becomes a FileTypeSupportException.
                    var emitResult = compilation.Emit(stream, win32Resources: win32Resources, manifestResources: resources);
                    if (!emitResult.Success)
                    {
                        throw new FileTypeSupportException(StringResources.SatelliteCompilationErrorMessage);
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        private ImmutableArray<byte> GetPublicKey(PEFile module, System.Reflection.Metadata.AssemblyDefinition assemblyDefinition)
        {
            // A nil key handle means the source is not strong-named, so no key is passed to the
            // compiler.
            if (assemblyDefinition.PublicKey.IsNil)
            {
                return default(ImmutableArray<byte>);
            }
            var keyBytes = module.Metadata.GetBlobBytes(assemblyDefinition.PublicKey);
            return keyBytes.ToImmutableArray();
        }

        // Generates the AssemblyInfo source code to mirror data contained in the original compiled source
        private SyntaxTree BuildAssemblyInfo(PEFile module)
        {
            // For culture "de" the source gets the line [assembly: AssemblyCulture("de")],
            // followed by the copied attributes.
            var assemblyInfoBuilder = new StringBuilder();
            assemblyInfoBuilder.AppendLine("using System.Reflection;");
            assemblyInfoBuilder.AppendLine("using System.Runtime.Versioning;");
            assemblyInfoBuilder.AppendLine($"[assembly: AssemblyCulture(\"{_culture}\")]");

            MapAssemblyAttributes(module, assemblyInfoBuilder);

            return CSharpSyntaxTree.ParseText(assemblyInfoBuilder.ToString(), null, "", Encoding.Default);
        }

        // Uses the decompiler to copy attributes within one assembly to another
        private void MapAssemblyAttributes(PEFile module, StringBuilder assemblyInfoBuilder)
        {
            // The compilation is built over this module alone, which is enough to read its
            // assembly-level attributes.
            var context = new SimpleCompilation(module);
            var attributes = context.MainModule.GetAssemblyAttributes().ToList();

            foreach (var attribute in attributes)
            {
                var attributeTypeName = attribute.AttributeType.Name;
                // Only the first constructor argument is used; a missing argument or null value
                // gives an empty string. FormatLiteral escapes quotes and backslashes without
                // adding quotes, so a title My "App" becomes My \"App\" inside the generated
                // literal.
                var attributeValue = SymbolDisplay.FormatLiteral(attribute.FixedArguments.FirstOrDefault().Value?.ToString() ?? string.Empty, false);

                // Only these ten attribute names are copied, and any other attribute is ignored;
                // copying AssemblyVersion keeps the satellite's version the same as its main
                // assembly.
                switch (attributeTypeName)
                {
                    case "AssemblyTitleAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyTitle(\"{attributeValue}\")]");
                        break;
                    case "AssemblyCopyrightAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyCopyright(\"{attributeValue}\")]");
                        break;
                    case "AssemblyVersionAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyVersion(\"{attributeValue}\")]");
                        break;
                    case "AssemblyFileVersionAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyFileVersion(\"{attributeValue}\")]");
                        break;
                    case "TargetFrameworkAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: TargetFramework(\"{attributeValue}\")]");
                        break;
                    case "AssemblyDescriptionAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyDescription(\"{attributeValue}\")]");
                        break;
                    case "AssemblyConfigurationAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyConfiguration(\"{attributeValue}\")]");
                        break;
                    case "AssemblyCompanyAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyCompany(\"{attributeValue}\")]");
                        break;
                    case "AssemblyProductAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyProduct(\"{attributeValue}\")]");
                        break;
                    case "AssemblyTrademarkAttribute":
                        assemblyInfoBuilder.AppendLine($"[assembly: AssemblyTrademark(\"{attributeValue}\")]");
                        break;
                }
            }
        }

        #endregion

        #region ResourceData

        /// <summary>
        /// Pairs a resource name with a ResourceWriter that writes into its own memory stream.
        /// </summary>
        private sealed class ResourceData: IDisposable
        {
            public string Name { get; }
            public MemoryStream Stream { get; }
            public ResourceWriter Writer { get; }

            public ResourceData(string name)
            {
                Name = name;
                Stream = new MemoryStream();
                Writer = new ResourceWriter(Stream);
            }

            public void Dispose()
            {
                // The writer is disposed before the stream it writes into.
                Writer?.Dispose();
                Stream?.Dispose();
            }
        }

        #endregion
    }
}
