// Stand-in for Microsoft.Cci.MetadataReaderHost: the CCI host that holds the assemblies read and resolves
// references between them. It reads through Mono.Cecil; an assembly not yet read is looked for beside the
// assemblies read, in the search paths and, with searchInGAC, in the running framework's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Cecil;

namespace Microsoft.Cci
{
    public abstract class MetadataReaderHost
    {
        private readonly List<string> _searchPaths;
        private readonly bool _searchInGac;
        private readonly Dictionary<string, CecilAssembly> _registered = new Dictionary<string, CecilAssembly>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, CecilAssembly> _read = new Dictionary<string, CecilAssembly>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> _notFound = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _probeFolders = new List<string>();
        private readonly Resolver _resolver;

        protected MetadataReaderHost(NameTable nameTable, InternFactory internFactory, byte pointerSize, IEnumerable<string> searchPaths, bool searchInGAC)
        {
            _searchPaths = (searchPaths ?? new string[0]).ToList();
            _searchInGac = searchInGAC;
            _resolver = new Resolver(this);
        }

        /// <summary>
        /// Reads the unit of a file; the host that the reader belongs to decides whether it is registered.
        /// </summary>
        public abstract IUnit LoadUnitFrom(string location);

        /// <summary>
        /// Makes the unit the one its name resolves to, and lists it in LoadedUnits.
        /// </summary>
        public void RegisterAsLatest(IUnit unit)
        {
            var assembly = unit as CecilAssembly;
            if (assembly != null)
            {
                _registered[assembly.Name.Value] = assembly;
                _read[assembly.Name.Value] = assembly;
            }
        }

        public IEnumerable<IUnit> LoadedUnits
        {
            get { return _registered.Values.Cast<IUnit>().ToList(); }
        }

        internal CecilAssembly ReadAssembly(string location)
        {
            var parameters = new ReaderParameters(ReadingMode.Deferred) { AssemblyResolver = _resolver };
            AssemblyDefinition definition = AssemblyDefinition.ReadAssembly(new MemoryStream(File.ReadAllBytes(location)), parameters);
            var assembly = new CecilAssembly(this, definition, location);

            string folder = Path.GetDirectoryName(location);
            if (!_probeFolders.Contains(folder, StringComparer.Ordinal))
            {
                _probeFolders.Add(folder);
            }
            if (!_read.ContainsKey(assembly.Name.Value))
            {
                _read[assembly.Name.Value] = assembly;
            }
            _notFound.Remove(assembly.Name.Value);
            return assembly;
        }

        /// <summary>
        /// Gets the assembly of a name, reading it where it can be found; null when it cannot.
        /// </summary>
        internal CecilAssembly FindAssembly(string name)
        {
            CecilAssembly assembly;
            if (_registered.TryGetValue(name, out assembly) || _read.TryGetValue(name, out assembly))
            {
                return assembly;
            }
            if (_notFound.Contains(name))
            {
                return null;
            }

            foreach (string folder in ProbeFolders())
            {
                foreach (string extension in new[] { ".dll", ".exe" })
                {
                    string path = Path.Combine(folder, name + extension);
                    if (File.Exists(path))
                    {
                        try
                        {
                            return ReadAssembly(path);
                        }
                        catch (BadImageFormatException)
                        {
                        }
                    }
                }
            }

            _notFound.Add(name);
            return null;
        }

        private IEnumerable<string> ProbeFolders()
        {
            foreach (string folder in _probeFolders.ToList())
            {
                yield return folder;
            }
            foreach (string folder in _searchPaths)
            {
                yield return folder;
            }
            if (_searchInGac)
            {
                string frameworkFolder = Path.GetDirectoryName(typeof(object).Assembly.Location);
                yield return frameworkFolder;
                yield return Path.Combine(frameworkFolder, "Facades");
                yield return Path.Combine(frameworkFolder, "WPF");
            }
        }

        /// <summary>
        /// Wraps a Cecil type reference; definitions of assemblies read are shared.
        /// </summary>
        internal ITypeReference Wrap(TypeReference type)
        {
            var genericInstance = type as GenericInstanceType;
            if (genericInstance != null)
            {
                return new GenericTypeInstanceReference(this, genericInstance);
            }

            var definition = type as TypeDefinition;
            if (definition != null)
            {
                CecilAssembly assembly = FindAssembly(definition.Module.Assembly.Name.Name);
                if (assembly != null && assembly.Definition == definition.Module.Assembly)
                {
                    return assembly.GetTypeDefinition(definition);
                }
            }

            return new TypeReferenceWrapper(this, type);
        }

        /// <summary>
        /// Resolves a Cecil type reference to the definition in an assembly read, or null.
        /// </summary>
        internal ITypeDefinition Resolve(TypeReference type)
        {
            var genericInstance = type as GenericInstanceType;
            TypeDefinition definition;
            try
            {
                definition = (genericInstance != null ? genericInstance.ElementType : type).Resolve();
            }
            catch (AssemblyResolutionException)
            {
                return null;
            }
            if (definition == null)
            {
                return null;
            }

            CecilAssembly assembly = FindAssembly(definition.Module.Assembly.Name.Name);
            return assembly == null ? null : assembly.GetTypeDefinition(definition);
        }

        /// <summary>
        /// Lets Cecil resolve references through this host.
        /// </summary>
        private sealed class Resolver : IAssemblyResolver
        {
            private readonly MetadataReaderHost _host;

            public Resolver(MetadataReaderHost host)
            {
                _host = host;
            }

            public AssemblyDefinition Resolve(AssemblyNameReference name)
            {
                CecilAssembly assembly = _host.FindAssembly(name.Name);
                return assembly == null ? null : assembly.Definition;
            }

            public AssemblyDefinition Resolve(AssemblyNameReference name, ReaderParameters parameters)
            {
                return Resolve(name);
            }

            public void Dispose()
            {
            }
        }
    }
}
