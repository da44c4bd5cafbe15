/*
 * Shared helpers for reading a Spring-style file type definition with LINQ to XML. Some are XPath
 * lookups that need the namespace manager from CreateXmlNamespaceManager with its "s" prefix.
 * Others navigate elements directly using SpringNamespace, starting from the FileTypeInformation
 * object under the root. Most lookups return null rather than throwing when an element is missing,
 * so callers check their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion
{
    static class CustomGarletorFileTypeConverterUtilities
    {
        /// <summary>
        /// Used both as the namespace of element names in direct navigation and as the URI bound to
        /// the "s" XPath prefix.
        /// </summary>
        public static readonly XNamespace SpringNamespace = "http://www.springframework.net";

        /// <summary>
        /// The reader is created only to borrow its name table and is disposed on return; the
        /// returned manager keeps that name table.
        /// </summary>
        public static XmlNamespaceManager CreateXmlNamespaceManager( XDocument customGarletorFileType )
        {
            // We need to create an XmlNamespaceManager based on the data from the .sdlftcontent file ...
            using ( XmlReader reader = customGarletorFileType.CreateReader() )
            {
                XmlNamespaceManager namespaceManager = new XmlNamespaceManager( reader.NameTable );

                // ... and register the "s" prefix based on the "http://www.springframework.net" namespace...
                namespaceManager.AddNamespace( "s", SpringNamespace.ToString() );

                return namespaceManager;
            }
        }

        /// <summary>
        /// Four paths are tried in order: a value element under the constructor argument of
        /// FileTypeDefinitionId, the same under FilterDefinitionId, then a value attribute on the
        /// constructor argument for each. For example, an s:constructor-arg with value="X" under
        /// FileTypeDefinitionId fails the first two queries and returns "X" from the third. Null
        /// means none matched.
        /// </summary>
        public static string GetFileTypeDefinitionId( XDocument garletorFileTypeDocument )
        {
            XmlNamespaceManager xmlNamespaceManager = CreateXmlNamespaceManager( garletorFileTypeDocument );

            XElement fileTypeRefElements = garletorFileTypeDocument.XPathSelectElement(
                "s:objects/s:object[@id='FileTypeInformation']/s:property[@name='FileTypeDefinitionId']/s:object/s:constructor-arg/s:value",
                xmlNamespaceManager );
            if ( fileTypeRefElements == null )
            {
                fileTypeRefElements = garletorFileTypeDocument.XPathSelectElement(
                    "s:objects/s:object[@id='FileTypeInformation']/s:property[@name='FilterDefinitionId']/s:object/s:constructor-arg/s:value",
                    xmlNamespaceManager );
            }
            if ( fileTypeRefElements != null )
            {  
                // The explicit string cast returns the element's concatenated text content.
                return (string)fileTypeRefElements;
            }

            // Try to get FileTypeDefinitionId as an element without name
            string xpathContent = "s:objects/s:object[@id='FileTypeInformation']/s:property[@name='FileTypeDefinitionId']/s:object/s:constructor-arg[@value]";
            fileTypeRefElements = garletorFileTypeDocument.XPathSelectElement( xpathContent, xmlNamespaceManager );
            if ( fileTypeRefElements == null )
            {
                xpathContent = "s:objects/s:object[@id='FileTypeInformation']/s:property[@name='FilterDefinitionId']/s:object/s:constructor-arg[@value]";
                fileTypeRefElements = garletorFileTypeDocument.XPathSelectElement( xpathContent, xmlNamespaceManager );
            }
            if ( fileTypeRefElements != null )
            {
                return fileTypeRefElements.Attribute( "value" ).Value;
            }

            return null;
        }

        public static string GetFileSnifferType( XDocument garletorFileTypeDocument )
        {
            // Only direct children of the root are searched; the static Equals compares the
            // attribute string and treats a missing id as no match.
            XElement fileSnifferItem = garletorFileTypeDocument.Root.Elements( SpringNamespace + "object" ).FirstOrDefault( o => Equals((string)o.Attribute( "id" ),"FileSniffer"));
            if ( fileSnifferItem != null )
            {
                // Expected type value is something like "Garletor.FileTypeSupport.Framework.Core.Utilities.ReaderFileSniffer, Garletor.FileTypeSupport.Framework.Core"
                string garletorFileSnifferType = (string)fileSnifferItem.Attribute("type");
                if (garletorFileSnifferType != null)
                {
                    string[] parts = garletorFileSnifferType.Split( new[] { ',' } );
                    // Split always yields at least one part, so parts[0] exists; an empty type
                    // string has length 0 and leads to null instead.
                    if ( garletorFileSnifferType.Length > 0 )
                    {
                        return parts[ 0 ];
                    }
                }
            }
            return null;
        }

        public static string GetFileTypeInformationString( XDocument garletorFileTypeDocument, string propertyName )
        {
            XElement property = GetFileTypeInformationPropertyElement( garletorFileTypeDocument, propertyName );
            if ( property != null )
            {
                return GetString( property );
            }
            return null;
        }

        /// <summary>
        /// Returns null when the property has no value child.
        /// </summary>
        public static string GetString( XElement propertyElement )
        {
            return (string)propertyElement.Element( SpringNamespace + "value" );
        }

        public static string GetFileTypeInformationLocalizableString( XDocument garletorFileTypeDocument, string propertyName )
        {
            XElement property = GetFileTypeInformationPropertyElement( garletorFileTypeDocument, propertyName );
            if ( property != null )
            {
                return GetLocalizableString( property );
            }
            return null;
        }

        /// <summary>
        /// Null when the FileTypeInformation object or the named property is missing; the first
        /// property with that name is returned.
        /// </summary>
        public static XElement GetFileTypeInformationPropertyElement( XDocument garletorFileTypeDocument, string propertyName )
        {
            XElement fileTypeInformation = GetFileTypeInformationElement( garletorFileTypeDocument );
            if ( fileTypeInformation != null )
            {
                XElement pathInformationProperty = fileTypeInformation.Elements( SpringNamespace + "property" ).FirstOrDefault( p => Equals( (string)p.Attribute( "name" ), propertyName ) );
                if ( pathInformationProperty != null )
                {
                    return pathInformationProperty;
                }
            }

            return null;
        }

        public static XElement GetFileTypeInformationElement( XDocument garletorFileTypeDocument )
        {
            return garletorFileTypeDocument.Root.Elements( SpringNamespace + "object" ).FirstOrDefault( o => Equals( (string)o.Attribute( "id" ), "FileTypeInformation" ) );
        }

        public static string GetLocalizableString( XElement propertyElement )
        {
            XElement localizableElement = propertyElement.Element( SpringNamespace + "object" );
            if ( localizableElement != null && IsObject( localizableElement, "Garletor.Core.Globalization.LocalizableString, Garletor.Core.Globalization" ) )
            {
                string name = GetConstructorArguments( localizableElement ).FirstOrDefault();
                if ( !name.StartsWith( "assembly://", StringComparison.OrdinalIgnoreCase ) )
                {
                    return name;
                }

                try
                {
                    return new LocalizableString( name ).Content;
                }
                catch { }
            }

            return null;
        }

        /// <summary>
        /// Both the element name and the full type string, assembly part included, must match
        /// exactly, with ordinal comparison and no case folding.
        /// </summary>
        public static bool IsObject( XElement objectElement, string checkType )
        {
            if ( objectElement != null && Equals( objectElement.Name, SpringNamespace + "object" ) )
            {
                XAttribute typeAttribute = objectElement.Attribute( "type" );
                if ( typeAttribute != null && Equals( (string)typeAttribute, checkType ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each constructor-arg, the value attribute is preferred over a value child element;
        /// the sequence is evaluated lazily and is null only for a null element.
        /// </summary>
        public static IEnumerable<string> GetConstructorArguments( XElement objectElement )
        {
            if ( objectElement != null )
            {
                return objectElement.Elements( SpringNamespace + "constructor-arg" ).Select( c =>
                    c.Attribute( "value" ) != null ? c.Attribute( "value" ).Value : (string)c.Element( SpringNamespace + "value" ) );
            }

            return null;
        }

        /// <summary>
        /// Null when the property or its list is missing; otherwise the text of each value element,
        /// evaluated lazily.
        /// </summary>
        public static IEnumerable<string> GetFileTypeInformationList( XDocument garletorFileTypeDocument, string propertyName )
        {
            XElement property = GetFileTypeInformationPropertyElement( garletorFileTypeDocument, propertyName );
            if ( property != null )
            {
                XElement list = property.Element( SpringNamespace + "list" );
                if ( list != null )
                {
                    // Now get all the element values
                    return list.Elements( SpringNamespace + "value" ).Select( v => (string)v );
                }
            }
            return null;
        }
    }
}
