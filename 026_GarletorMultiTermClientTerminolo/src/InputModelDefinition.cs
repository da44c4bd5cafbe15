/*
 * Wraps input model definitions read from a termbase catalog. FromXml makes one definition per
 * child of the root Catalog element, and each definition takes its metadata from its
 * CatalogObject. The content XML and the usability are fetched or worked out once and then cached.
 * The default model is recognised by its name.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class InputModelDefinition : IInputModelDefinition
    {
        private readonly static string DefaultImputModelName = "Default input model";
        private static readonly string XML_Path = "Catalog";

        private string _xmlContent;
        private CatalogObject _catalogObject;
        private ObjectUsability? _objectUsability;
        private MultiTermTermbase _termabse;

        private InputModelDefinition(MultiTermTermbase termabse, CatalogObject catalogObj)
        {
            this._termabse = termabse;
            this._catalogObject = catalogObj;
        }

        #region IInputModelDefinition Members

        public string Content
        {
            get
            {
                if (this._xmlContent == null)
                {
                    // Loaded from the termbase catalog by object id on first read. A null result
                    // is fetched again on the next read.
                    this._xmlContent = this._termabse.Catalog.GetCatalogXml(this._catalogObject.Id);
                }
                return this._xmlContent;
            }
        }

        public string Description
        {
            get { return this._catalogObject.Description; }
        }

        public bool IsSytemObject
        {
            get { return this._catalogObject.IsSystemObject; }
        }

        public string Name
        {
            get { return this._catalogObject.Name; }
        }

        public string Owner
        {
            get { return this._catalogObject.OwnerName; }
        }

        public bool ReadOnly
        {
            // Read-only when the catalog object grants no read-write permission.
            get { return !this._catalogObject.ReadWritePermission; }
        }

        public bool IsDefault
        {
            get
            {
                // Only a model whose name is exactly "Default input model", casing included, is
                // the default; any other spelling makes this false.
                return this._catalogObject.Name == DefaultImputModelName;
            }
        }


        public ObjectUsability Usability
        {
            get
            {
                if (!this._objectUsability.HasValue)
                {
                    // Worked out once. Types ordered below ObjectType.Filter are Usable directly;
                    // others go through CatalogObjectVersionMatrix. For example, an InputModel
                    // object saved at Database71 but below Database80 comes out Editable.
                    if (this._catalogObject.ObjectType < ObjectType.Filter)
                    {
                        this._objectUsability = ObjectUsability.Usable;
                    }
                    else
                    {
                        this._objectUsability = CatalogObjectVersionMatrix.GetUsability(this._catalogObject.ObjectType, this._catalogObject.Version);
                    }
                }
                return this._objectUsability.Value;
            }
        }
        #endregion IInputModelDefinition Members

        /// <summary>
        /// Malformed XML makes LoadXml throw, and a root not named Catalog gives an empty list;
        /// otherwise each child node is parsed as an InputModel catalog object.
        /// </summary>
        internal static List<IInputModelDefinition> FromXml(MultiTermTermbase termbase, string exportCatalogXML)
        {
            List<IInputModelDefinition> inputModels = new List<IInputModelDefinition>();

            var doc = new XmlDocument();
            doc.LoadXml(exportCatalogXML);
            var catalogNode = doc.SelectSingleNode(XML_Path);
            if (catalogNode == null)
            {
                return inputModels;
            }
            
            foreach (XmlNode node in catalogNode)
            {
                CatalogObject field = CatalogObject.FromXmlNode(node, ObjectType.InputModel);
                inputModels.Add(new InputModelDefinition(termbase, field));
            }

            return inputModels;
        }


    }
}
