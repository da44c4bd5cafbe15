/*
 * Reads a compiled plug-in assembly as metadata through a CCI host and collects its plug-in
 * attribute and its extension types. Reflect runs the steps in a fixed order. First it loads the
 * plug-in and any referenced assemblies found by probing into one shared HostEnvironment. Next it
 * finds the plug-in framework assembly among those loaded units and caches four attribute type
 * definitions from it. Only then does it scan the plug-in's assembly attributes and types. Every
 * attribute test compares against those cached definitions, so they must be set before
 * GetPluginAttribute or GetExtensions runs; a missing framework piece or plug-in attribute is
 * reported with a PFE code and makes Reflect return null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Microsoft.Cci;

namespace Garletor.Core.PluginFramework.Build
{
    public class PluginAssemblyReflector : MessagingObject
    {
        #region Class HostEnvironment

        /// <summary>
        /// CCI metadata host that reads each module from disk with its own PeReader and registers
        /// every unit it reads with the host, so later lookups through LoadedUnits, as in
        /// LoadPluginFrameworkAssembly, can find it.
        /// </summary>
        internal class HostEnvironment : MetadataReaderHost
        {
            private PeReader peReader;

            internal HostEnvironment()
                : base(new NameTable(), new InternFactory(), 4, new List<string>(), true)
            {
                // The reader is created after base construction because it takes this host as its
                // argument.
                peReader = new PeReader(this);
            }

            public override IUnit LoadUnitFrom(string location)
            {
                // Opens the file at location as a PE module through the shared reader before
                // registering it.
                IUnit result = peReader.OpenModule(BinaryDocument.GetBinaryDocumentForFile(location, this));
                RegisterAsLatest(result);
                return result;
            }
        }

        #endregion

        #region Contants

        /// <summary>
        /// Codes passed to OnMessage alongside the error text; messages from other failures in this
        /// class carry an empty code.
        /// </summary>
        private static class ErrorCodes
        {
            public const string PluginAttributeMissing = "PFE001";
            public const string TypeNotFound = "PFE002";
            public const string TypeNotLoaded = "PFE003";
            public const string AssemblyNotFound = "PFE004";
        }

        /// <summary>
        /// Simple assembly names matched against loaded units; the Silverlight name is chosen when
        /// the plug-in references that assembly directly.
        /// </summary>
        private const string PluginFrameworkAssemblyName = "Garletor.Core.PluginFramework";
        private const string SilverlightPluginFrameworkAssemblyName = "Garletor.Core.PluginFramework.Silverlight";

        #endregion

        #region Private members

        private readonly string _assemblyFilePath;
        private readonly string _projectDirectory;

        /// <summary>
        /// Created anew on each Reflect call, so units from an earlier call are not reused.
        /// </summary>
        private HostEnvironment _hostEnvironment;
        private ICustomAttribute _pluginAttribute;
        private IAssembly _pluginAssembly;
        private bool _isSilverlight;

        /// <summary>
        /// Set by LoadPluginFrameworkTypes; the four type definitions below are what every
        /// attribute test compares against.
        /// </summary>
        private IAssembly _pluginFrameworkAssembly;
        private ITypeDefinition _extensionPointInfoAttributeType;
        private ITypeDefinition _pluginAttributeType;
        private ITypeDefinition _extensionAttributeType;
        private ITypeDefinition _auxiliaryExtensionAttributeType;
        private List<ExtensionInfo> _extensions;

        #endregion

        #region Construction

        /// <summary>
        /// projectDirectory is used only when probing, to find folders of project references.
        /// </summary>
        public PluginAssemblyReflector(string assemblyFilePath, string projectDirectory)
        {
            _assemblyFilePath = assemblyFilePath;
            _projectDirectory = projectDirectory;
        }

        #endregion

        #region Public API

        /// <summary>
        /// Reflect on the plugin assembly.
        /// This extracts the plugin attribute and extensions defined in the assembly.
        /// </summary>
        /// <returns>A <see cref="PluginAssemblyInfo"/> object contain the information about the reflected assembly, or
        /// <c>null</c> if an error occurs.</returns>
        public PluginAssemblyInfo Reflect()
        {
            _hostEnvironment = new HostEnvironment();

            // Dependencies are loaded first because the framework assembly must already be a
            // loaded unit, and _isSilverlight decides which framework name is looked for.
            _pluginAssembly = LoadPluginAssemblyAndDependencies(_hostEnvironment, _assemblyFilePath, out _isSilverlight);
            if (!LoadPluginFrameworkTypes())
            {
                return null;
            }

            _pluginAttribute = GetPluginAttribute();
            if (_pluginAttribute == null)
            {
                return null;
            }

            // Types whose extension attribute fails verification are skipped, not treated as a
            // failure; an empty list still yields a result.
            _extensions = GetExtensions();

            return new PluginAssemblyInfo()
            {
                AssemblyFilePath = _assemblyFilePath,
                IsSilverlight = _isSilverlight,
                PluginAssembly = _pluginAssembly,
                PluginAttribute = _pluginAttribute,
                Extensions = _extensions
            };
        }

        #endregion

        #region Assembly loading

        /// <summary>
        /// Loads the plug-in, sets isSilverlight from its direct references, then for each
        /// reference walks the probe paths in order and loads every existing file whose assembly
        /// version equals the referenced version; loading does not stop at the first match.
        /// </summary>
        private IAssembly LoadPluginAssemblyAndDependencies(HostEnvironment hostEnvironment, string assemblyFilePath,
                                                            out bool isSilverlight)
        {
            var pluginAssembly = (IAssembly)hostEnvironment.LoadUnitFrom(assemblyFilePath);

            string mainAssemblyDir = Path.GetDirectoryName(assemblyFilePath);
            // True only when the plug-in references the Silverlight framework assembly by name;
            // version and key are not checked.
            isSilverlight =
                pluginAssembly.AssemblyReferences.FirstOrDefault(
                    ar => ar.AssemblyIdentity.Name.Value == SilverlightPluginFrameworkAssemblyName) != null;

            foreach (var assemblyReference in pluginAssembly.AssemblyReferences)
            {
                // Probe for the assembly
                IEnumerable<String> probes = GetAssemblyProbePaths(assemblyReference, mainAssemblyDir);
                foreach (String probe in probes)
                {
                    if (File.Exists(probe))
                    {
                        // GetAssemblyName reads the file's identity without loading it for
                        // execution; an exception it raises is not caught in this class.
                        AssemblyName assemblyName = AssemblyName.GetAssemblyName(probe);
                        // Name and version are what count here: a same-named file with another
                        // version is skipped, and the public key token only shapes the GAC paths.
                        if (assemblyReference.AssemblyIdentity.Version.Equals(assemblyName.Version))
                        {
                            var unit = hostEnvironment.LoadUnitFrom(probe);
                            if (unit == null)
                            {
                                OnMessage(MessageLevel.Error, String.Empty, String.Format("Failed to load assembly '{0}' from path: {1}",
                                        assemblyReference, probe));
                            }
                        }
                    }
                }
            }

            return pluginAssembly;
        }

        private IEnumerable<String> GetAssemblyProbePaths(IAssemblyReference assemblyReference, string mainAssemblyDir)
        {
            var probes = new List<string>();
            string assemblyName = assemblyReference.AssemblyIdentity.Name.Value;
            string assemblyVersion = assemblyReference.AssemblyIdentity.Version.ToString();
            string publicKeyToken = PluginSerializer.FormatPublicKeyToken(assemblyReference.AssemblyIdentity.PublicKeyToken);

            probes.Add(Path.Combine(mainAssemblyDir, assemblyName + ".dll"));
            // Any name beginning with System qualifies, for example System.Xml or System.Windows.
            if (assemblyName.StartsWith("System") || assemblyName == "mscorlib")
            {
                if (assemblyReference.AssemblyIdentity.Version == new Version(2, 0, 5, 0))
                {
                    probes.Add(GetSilverlightPath(assemblyName));
                }
            }
            probes.Add(GetGacPath(assemblyName, assemblyVersion, publicKeyToken, "GAC"));
            probes.Add(GetGacPath(assemblyName, assemblyVersion, publicKeyToken, "GAC_32"));
            probes.Add(GetGacPath(assemblyName, assemblyVersion, publicKeyToken, "GAC_MSIL"));

            // Each path returned for *.csproj projects under the project directory is combined
            // with the assembly's file name.
            IList<String> potentialPaths = ProjectReferences.Instance.GetProjectsPathReferences(_projectDirectory, "*.csproj").Select(folder => Path.Combine(folder, assemblyName + ".dll")).ToList();
            probes.AddRange(potentialPaths);


            return probes;
        }

        private static string GetGacPath(string assemblyName, string version, string publicKeyToken, string gacFolder)
        {
            string assemblyHome = Environment.ExpandEnvironmentVariables(@"%Windir%\assembly");

            return String.Format(@"{0}\{1}\{2}\{3}__{4}\{2}.dll", assemblyHome, gacFolder, assemblyName,
                                             version, publicKeyToken);
        }

        /// <summary>
        /// Points at the Silverlight v3.0 reference assemblies under %ProgramFiles%.
        /// </summary>
        private static string GetSilverlightPath(string assemblyName)
        {
            var silverlightRoot = Environment.ExpandEnvironmentVariables(@"%ProgramFiles%\Reference Assemblies\Microsoft\Framework\Silverlight\v3.0");
            return Path.Combine(silverlightRoot, assemblyName + ".dll");
        }

        /// <summary>
        /// Returns false at once if the framework assembly is not loaded; otherwise looks up all
        /// four types, so each missing one is reported, and succeeds only when all four were found.
        /// </summary>
        private bool LoadPluginFrameworkTypes()
        {
            if (!LoadPluginFrameworkAssembly())
            {
                return false;
            }

            _pluginAttributeType = GetTypeByName(_pluginFrameworkAssembly, "PluginAttribute");
            _extensionPointInfoAttributeType = GetTypeByName(_pluginFrameworkAssembly, "ExtensionPointInfoAttribute");
            _extensionAttributeType = GetTypeByName(_pluginFrameworkAssembly, "ExtensionAttribute");
            _auxiliaryExtensionAttributeType = GetTypeByName(_pluginFrameworkAssembly, "AuxiliaryExtensionAttribute");

            return _pluginAttributeType != null && _extensionPointInfoAttributeType != null &&
                   _extensionAttributeType != null && _auxiliaryExtensionAttributeType != null;
        }

        /// <summary>
        /// Takes the first assembly-level attribute whose type is equivalent to PluginAttribute; a
        /// derived attribute class does not match, unlike extension attributes, which are matched
        /// by derivation.
        /// </summary>
        private ICustomAttribute GetPluginAttribute()
        {
            ICustomAttribute pluginAttribute = _pluginAssembly.Attributes.Where(customAttribute => TypeHelper.TypesAreEquivalent(customAttribute.Type, _pluginAttributeType)).FirstOrDefault();
            
            if (pluginAttribute == null)
            {
                OnMessage(MessageLevel.Error, ErrorCodes.PluginAttributeMissing, "Plugin attribute is not defined.");
            }

            return pluginAttribute;
        }

        /// <summary>
        /// Visits each type in the plug-in assembly and uses only the first attribute deriving from
        /// ExtensionAttribute, so a type yields at most one extension.
        /// </summary>
        private List<ExtensionInfo> GetExtensions()
        {
            var extensions = new List<ExtensionInfo>();

            foreach (INamedTypeDefinition typeDefinition in _pluginAssembly.GetAllTypes())
            {
                ICustomAttribute extensionAttribute = typeDefinition.Attributes.Where(customAttribute => IsExtensionAttribute(customAttribute)).FirstOrDefault();

                if (extensionAttribute != null)
                {                    
                    if (!VerifyExtensionAttribute(extensionAttribute))
                    {
                        continue;
                    }

                    var extension = CreateExtensionDefinition(typeDefinition, extensionAttribute);
                    extensions.Add(extension);
                }
            }

            return extensions;
        }

        /// <summary>
        /// The extension attribute's own class must carry exactly one ExtensionPointInfoAttribute;
        /// zero or two both fail without a message from this method.
        /// </summary>
        private bool VerifyExtensionAttribute(ICustomAttribute extensionAttribute)
        {
            return GetResolvedType(extensionAttribute.Type).Attributes.Where(
                customAttribute => IsExtensionPointInfoAttribute(customAttribute)).Count() == 1;
        }

        /// <summary>
        /// Collects every attribute on the type whose class derives from
        /// AuxiliaryExtensionAttribute, in the order the metadata lists them.
        /// </summary>
        private ExtensionInfo CreateExtensionDefinition(
            INamedTypeDefinition extensionType, ICustomAttribute extensionAttribute)
        {
            var extentionInfo = new ExtensionInfo(extensionType, extensionAttribute);

            var auxiliaryAttributeInstances = extensionType.Attributes.Where(
                customAttribute => IsAuxiliaryExtensionAttribute(customAttribute));

            foreach (var auxiliaryAttributeInstance in auxiliaryAttributeInstances)
            {
                extentionInfo.AuxiliaryExtensionAttributes.Add(auxiliaryAttributeInstance);
            }

            return extentionInfo;
        }

        /// <summary>
        /// An attribute whose type does not resolve is reported as PFE003 and counts as no match.
        /// </summary>
        private bool IsExtensionAttribute(ICustomAttribute customAttribute)
        {
            if (customAttribute == null)
            {
                throw new ArgumentNullException("customAttribute");
            }

            ITypeDefinition resolvedType = GetResolvedType(customAttribute.Type);
            return resolvedType != null && TypeHelper.Type1DerivesFromType2(resolvedType, _extensionAttributeType);
        }

        private bool IsAuxiliaryExtensionAttribute(ICustomAttribute customAttribute)
        {
            if (customAttribute == null)
            {
                throw new ArgumentNullException("customAttribute");
            }

            ITypeDefinition resolvedType = GetResolvedType(customAttribute.Type);
            return resolvedType != null && TypeHelper.Type1DerivesFromType2(resolvedType, _auxiliaryExtensionAttributeType);
        }

        /// <summary>
        /// Uses exact type equivalence rather than derivation, unlike the two checks above.
        /// </summary>
        private bool IsExtensionPointInfoAttribute(ICustomAttribute customAttribute)
        {
            if (customAttribute == null)
            {
                throw new ArgumentNullException("customAttribute");
            }

            ITypeDefinition customAttributeType = GetResolvedType(customAttribute.Type);

            return TypeHelper.TypesAreEquivalent(customAttributeType, _extensionPointInfoAttributeType);
        }

        /// <summary>
        /// Matches on the simple type name only, ignoring namespace, so the first type with that
        /// name wins; none found means PFE002 and null.
        /// </summary>
        private ITypeDefinition GetTypeByName(IAssembly assembly, string typeName)
        {
            ITypeDefinition type = assembly.GetAllTypes()
                .Where(t => t.Name.Value == typeName)
                .FirstOrDefault();
            if (type == null)
            {
                OnMessage(MessageLevel.Error, ErrorCodes.TypeNotFound, String.Format("Type '{0}' could not be found.", typeName));
            }

            return type;
        }

        /// <summary>
        /// Depends on _isSilverlight, so it must run after LoadPluginAssemblyAndDependencies; the
        /// assembly is found only if probing loaded it, and a unit that is not an IAssembly becomes
        /// null through the cast.
        /// </summary>
        private bool LoadPluginFrameworkAssembly()
        {
            string assemblyName = _isSilverlight ? SilverlightPluginFrameworkAssemblyName : PluginFrameworkAssemblyName;
            _pluginFrameworkAssembly = _hostEnvironment.LoadedUnits.Where(unit => unit.Name.Value == assemblyName).FirstOrDefault() as IAssembly;
            if (_pluginFrameworkAssembly == null)
            {
                OnMessage(MessageLevel.Error, ErrorCodes.AssemblyNotFound, String.Format("Assembly could not be found: '{0}'", assemblyName));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports PFE003 when the reference yields no definition and passes the null on to the
        /// caller.
        /// </summary>
        private ITypeDefinition GetResolvedType(ITypeReference typeReference)
        {
            ITypeDefinition definition = typeReference.ResolvedType;
            if (definition == null)
            {
                OnMessage(MessageLevel.Error, ErrorCodes.TypeNotLoaded, String.Format("Type {0} has not been loaded", typeReference));
            }

            return definition;
        }

        #endregion
    }
}
