using System.Collections.Generic;
using System.Xml;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// Wraps one import-definition catalog entry, as <see cref="ExportDefinition"/> wraps an export definition; the XML
    /// content is fetched from the termbase on first use and cached.
    /// </summary>
    internal partial class ImportDefinition
    {
        private const string XML_Path = "Catalog";

        private string _xmlContent;
        private readonly CatalogObject _catalogObject;
        private ObjectUsability? _objectUsability;
        private readonly MultiTermTermbase _termbase;

        private ImportDefinition(MultiTermTermbase termbase, CatalogObject catalogObj)
        {
            _termbase = termbase;
            _catalogObject = catalogObj;
        }

        #region IImportDefinition Members

        public string Content
        {
            get
            {
                if (_xmlContent == null)
                {
                    _xmlContent = _termbase.Catalog.GetCatalogXml(_catalogObject.Id);
                }
                return _xmlContent;
            }
        }

        public string Description => _catalogObject.Description;

        public bool IsSytemObject => _catalogObject.IsSystemObject;

        public string Name => _catalogObject.Name;

        public string Owner => _catalogObject.OwnerName;

        public bool ReadOnly => !_catalogObject.ReadWritePermission;

        public ObjectUsability Usability
        {
            get
            {
                if (!_objectUsability.HasValue)
                {
                    // Types ordered before Filter are usable without consulting the version matrix.
                    _objectUsability = _catalogObject.ObjectType < ObjectType.Filter
                        ? ObjectUsability.Usable
                        : CatalogObjectVersionMatrix.GetUsability(_catalogObject.ObjectType, _catalogObject.Version);
                }
                return _objectUsability.Value;
            }
        }

        #endregion

        /// <summary>
        /// Every child of the catalog's root is an import definition; a missing root gives an empty list.
        /// </summary>
        internal static List<IImportDefinition> FromXml(MultiTermTermbase termbase, string importCatalogXml)
        {
            var importDefinitions = new List<IImportDefinition>();

            var doc = new XmlDocument();
            doc.LoadXml(importCatalogXml);
            var catalogNode = doc.SelectSingleNode(XML_Path);
            if (catalogNode == null)
            {
                return importDefinitions;
            }

            foreach (XmlNode node in catalogNode)
            {
                importDefinitions.Add(new ImportDefinition(termbase, CatalogObject.FromXmlNode(node, ObjectType.Import)));
            }

            return importDefinitions;
        }
    }
}
