using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// Renames underscore-prefixed child elements to their plain names. The names _ID, _Name and
    /// _Value are renamed only inside field value elements; the others are renamed anywhere in the
    /// tree.
    /// </summary>
    internal class FieldValueMigration : IMigration
    {
        /// <summary>
        /// Matched against the raw xsi:type text, so a prefixed type value does not match.
        /// </summary>
        private readonly IList<string> fieldValueTypes = new List<string> { "SingleStringFieldValue", "MultipleStringFieldValue", 
            "SinglePicklistFieldValue", "MultiplePicklistFieldValue", "DateTimeFieldValue", "IntFieldValue" };

        /// <summary>
        /// Migrates the document from pre 4.1 to post 4.1.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            XElement rootElement = document.Root;
            if (rootElement != null)
            {
                if (object.Equals(rootElement.Name.LocalName, "Project") ||
                    object.Equals(rootElement.Name.LocalName, "ProjectTemplate") ||
                    object.Equals(rootElement.Name.LocalName, "PackageProject")) // Usually a .pakx is contained inside another project.
                {
                    if (documentVersion < new Version("3.1.0.0"))
                    {
                        Migrate(rootElement, false);
                    }
                }
            }
        }

        /// <summary>
        /// inFieldValueElement is passed by value, so it applies to the field value element and its
        /// descendants only, not to its siblings.
        /// </summary>
        private void Migrate(XElement element, bool inFieldValueElement)
        {
            if (IsFieldValueElement(element))
            {
                inFieldValueElement = true;
            }

            if (inFieldValueElement)
            {
                // Checked after the flag is set, so a field value element itself named _ID would
                // also be renamed.
                if (object.Equals(element.Name.LocalName, "_ID"))
                {
                    SetElementName(element, "ID");
                }
                if (object.Equals(element.Name.LocalName, "_Name"))
                {
                    SetElementName(element, "Name");
                }
                if (object.Equals(element.Name.LocalName, "_Value"))
                {
                    SetElementName(element, "Value");
                }
            }

            if (object.Equals(element.Name.LocalName, "_Values"))
            {
                SetElementName(element, "Values");
            }
            if (object.Equals(element.Name.LocalName, "_op"))
            {
                SetElementName(element, "Op");
            }
            if (object.Equals(element.Name.LocalName, "_leftOperand"))
            {
                SetElementName(element, "LeftOperand");
            }
            if (object.Equals(element.Name.LocalName, "_rightOperand"))
            {
                SetElementName(element, "RightOperand");
            }

            // Renaming changes only the element's name, not the tree structure, so recursing over
            // the children after the rename is unaffected.
            foreach (XElement childElement in element.Elements())
            {
                Migrate(childElement, inFieldValueElement);
            }
        }

        private bool IsFieldValueElement(XElement element) 
        {
            // Find the "type" attribute.
            XAttribute typeAttribute = element.Attribute("{http://www.w3.org/2001/XMLSchema-instance}type");
            if (typeAttribute == null)
            {
                return false;
            }

            string typeAttributeString = typeAttribute.Value;
            if (typeAttributeString == null)
            {
                return false;
            }

            return fieldValueTypes.Contains(typeAttributeString);
        }

        private void SetElementName(XElement element, string name)
        {
            // Sets the element name part of the fully qualified name using the name and the namespace name from the 
            // existing fully qualified name. Gets a fully qualified name using an element's prefix and a given local name.
            element.Name = XName.Get(name, element.Name.NamespaceName);
        }
    }
}
