/*
 * Wraps export definitions read from a termbase catalog. FromXml turns each child of the catalog
 * XML's root Catalog element into one definition, whose metadata comes from a CatalogObject. The
 * full XML content and the usability are worked out on first use and then cached.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    class ExportDefinition : IExportDefinition
    {
        private static readonly string XML_Path = "Catalog";

        private string _xmlContent;
        private CatalogObject _catalogObject;
        private ObjectUsability? _objectUsability;
        private MultiTermTermbase _termabse;



        private ExportDefinition(MultiTermTermbase termabse, CatalogObject catalogObj)
        {
            this._termabse = termabse;
            this._catalogObject = catalogObj;
        }

        #region IExportDefinition Members

        /// <summary>
        /// Fetched from the termbase catalog by object id on first read and then kept. A null
        /// result is fetched again on the next read.
        /// </summary>
        public string Content
        {
            get
            {
                if (this._xmlContent == null)
                {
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
            get { return !this._catalogObject.ReadWritePermission; }
        }

        public ObjectUsability Usability
        {
            get 
            {
                // Worked out once and cached. Object types ordered below ObjectType.Filter count
                // as Usable directly; every other type is looked up in CatalogObjectVersionMatrix
                // by type and saved version.
                if(!this._objectUsability.HasValue)
                {
                    if(this._catalogObject.ObjectType < ObjectType.Filter)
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

        #endregion

        internal static List<IExportDefinition> FromXml(MultiTermTermbase termbase, string exportCatalogXML)
        {
            List<IExportDefinition> exportDefinitions = new List<IExportDefinition>();

            var doc = new XmlDocument();
            // LoadXml throws on malformed XML, and a document whose root is not named Catalog
            // yields an empty list.
            doc.LoadXml(exportCatalogXML);
            var catalogNode = doc.SelectSingleNode(XML_Path);
            if (catalogNode == null)
            {
                return exportDefinitions;
            }

            // Every child node of Catalog becomes one definition, parsed as an Export catalog
            // object, with no check of the node's kind.
            foreach (XmlNode node in catalogNode)
            {
                CatalogObject field = CatalogObject.FromXmlNode(node, ObjectType.Export);
                exportDefinitions.Add(new ExportDefinition(termbase, field));
            }

            return exportDefinitions;
        } 
       
    }
}
