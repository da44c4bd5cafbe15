/*
 * Static helpers that read MTIX schema XML. They cover attribute accessors, lookups of ElementType
 * and AttributeType children by their name attribute, navigation to the last Level under an
 * Occurences child, and conversion of schema text to bool and HistoryType.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.mtix.constants;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{

    public class MtixSchemaHelper
    {

        public static string GetAttribute(XmlElement elem, string name)
        {
            return elem.GetAttribute(name);
        }

        /// <summary>
        /// Holds two separator characters, backslash and pipe, so Split breaks at either one; a|b
        /// and a\b both give two values.
        /// </summary>
        private static char[] MULTI_VALUE_SEPARATOR = "\\|".ToCharArray();

        public static int getElementId(XmlElement elem)
        {
            // A missing ID attribute reads as an empty string, which Convert.ToInt32 rejects with
            // a FormatException.
            return Convert.ToInt32(elem.GetAttribute("ID"));
        }

        public static string getElementName(XmlElement elem)
        {
            return elem.GetAttribute("name");
        }

        public static string getElementType(XmlElement elem)
        {
            return elem.GetAttribute("type");
        }

        public static string[] getElementValues(XmlElement elem)
        {
            // A missing values attribute yields an array holding one empty string, never an empty
            // array.
            return elem.GetAttribute("values").Split(MULTI_VALUE_SEPARATOR);
        }

        public static XmlElement getLastLevelElement(XmlElement occurencesElem)
        {
            // Requires at least one Level child; with none, the index computed below is -1.
            IList levelChildrenList = ParserHelper.getNamedChildren(occurencesElem, "Level");
            return (XmlElement)levelChildrenList[levelChildrenList.Count - 1];
        }

        public static XmlElement getLevelElement(XmlElement occurencesParentElement)
        {
            XmlElement occurencesElem = ParserHelper.getNamedChild(occurencesParentElement, "Occurences");
            return getLastLevelElement(occurencesElem);
        }

        public static XmlElement getNamedAttribute(XmlElement parentElem, string name)
        {
            // Returns null when no AttributeType child has that name; names must match exactly,
            // with case.
            return ParserHelper
                .getNamedChildren(parentElem, "AttributeType")
                .Cast<XmlElement>()
                .FirstOrDefault(x => getElementName(x).Equals(name));
        }

        public static XmlElement getNamedChild(XmlElement parentElement, string name)
        {
            return ParserHelper
                .getNamedChildren(parentElement, "ElementType")
                .Cast<XmlElement>()
                .FirstOrDefault(x => getElementName(x).Equals(name));
        }

        public static XmlElement getRootElement(XmlDocument schemaDoc)
        {
            // The root is the first ElementType inside the first ElementType under the document
            // element.
            XmlElement classesElement = ParserHelper.getNamedChild(schemaDoc.DocumentElement, "ElementType");
            return ParserHelper.getNamedChild(classesElement, "ElementType");
        }

        public static bool isTrueValue(string value)
        {
            // Only 1 must match exactly; true, yes and T match in any case, so t and YES count as
            // true, while 0, no and null give false.
            if ("1".Equals(value))
            {
                return true;
            }
            if ("true".Equals(value, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            if ("yes".Equals(value, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            if ("T".Equals(value, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static HistoryType getHistoryTypeFromString(string text)
        {
            // Any text other than origination, in any case, maps to MODIFICATION, including an
            // empty string; null throws because Equals is called on it.
            if (text.Equals("origination", StringComparison.CurrentCultureIgnoreCase))
            {
                return HistoryType.ORIGINATION;
            }
            return HistoryType.MODIFICATION;
        }
    }
}
