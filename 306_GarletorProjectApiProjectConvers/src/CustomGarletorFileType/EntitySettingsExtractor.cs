/*
 * Reads the EntitySettings object from a parsed file type definition and saves it as an
 * EntitySettings value under the file type's configuration id. ExtractSettings first stores a
 * namespace manager in a field. MapEntitySettings then walks down through MapEntitySets,
 * MapEntitySet and MapEntityMappings, each using that field for its XPath queries. Boolean and
 * integer properties are copied only when present and parseable, so otherwise the defaults of the
 * newly created objects remain. When no EntitySettings element exists, a default EntitySettings is
 * still saved.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using Garletor.Core.Settings;
using System.Xml;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    class EntitySettingsExtractor : AbstractSettingsExtractor
    {
        /// <summary>
        /// Set at the start of each ExtractSettings call and read by all the mapping helpers, so
        /// those helpers only work after that assignment, and overlapping calls on one instance
        /// would share it.
        /// </summary>
        private XmlNamespaceManager _xmlNamespaceManager;

        public EntitySettingsExtractor()
        {            
        }

        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            _xmlNamespaceManager = CreateXmlNamespaceManager(inputCustomGarletorFileType);

            // The path is evaluated from the document node, so s:objects must be the root element
            // in the Spring namespace for anything to match.
            var entitySettingsElement = inputCustomGarletorFileType.XPathSelectElement("s:objects/s:object[@id='EntitySettings']", _xmlNamespaceManager);

            var entitySettings = new Garletor.FileTypeSupport.Filters.Common.Settings.EntitySettings();

            if (entitySettingsElement != null)
            {       
                entitySettings = MapEntitySettings(entitySettingsElement);
            }

            string configurationId = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            // Only save settings if we have a configuration id
            if (!String.IsNullOrEmpty(configurationId))
            {
                entitySettings.SaveToSettingsBundle(outputSettingsBundle, configurationId);
            }
        }

        /// <summary>
        /// Absent properties keep the constructor defaults, but both override lists are always
        /// replaced: with no matching elements they become empty lists.
        /// </summary>
        Garletor.FileTypeSupport.Filters.Common.Settings.EntitySettings MapEntitySettings(XElement entitySettingsElement)
        {
            var entitySettings = new Garletor.FileTypeSupport.Filters.Common.Settings.EntitySettings();

            var convertEntities = GetXElementValueBooleanProperty(entitySettingsElement, "ConvertEntities");
            if (convertEntities.HasValue)
            {
                entitySettings.ConvertEntities = convertEntities.Value;
            }

            // The trailing * takes every child element of the list, whatever its name.
            var defaultOverrides = entitySettingsElement.XPathSelectElements(
                "s:property[@name='DefaultOverrides']/s:list/*",
            _xmlNamespaceManager);

            var removeDefaultOverrides = entitySettingsElement.XPathSelectElements(
                "s:property[@name='RemoveDefaultOverrides']/s:list/*",
            _xmlNamespaceManager);

            entitySettings.DefaultOverrides = MapEntitySets(defaultOverrides);
            entitySettings.RemoveDefaultOverrides = MapEntitySets(removeDefaultOverrides);

            return entitySettings;
        }

        List<Garletor.FileTypeSupport.Filters.Common.Settings.EntitySet> MapEntitySets(IEnumerable<XElement> entitySetElementList)
        {
            var entitySets = new List<Garletor.FileTypeSupport.Filters.Common.Settings.EntitySet>();

            foreach (var entitySetElement in entitySetElementList)
            {
                entitySets.Add(MapEntitySet(entitySetElement));
            }

            return entitySets;
        }

        /// <summary>
        /// A missing Name becomes an empty string rather than staying unset, while Active and
        /// IsDefault keep their defaults when absent or unparseable.
        /// </summary>
        Garletor.FileTypeSupport.Filters.Common.Settings.EntitySet MapEntitySet(XElement entitySetElement)
        {
            var entitySet = new Garletor.FileTypeSupport.Filters.Common.Settings.EntitySet();

            var name = entitySetElement.XPathSelectElement(
               "s:property[@name='Name']/s:value",
               _xmlNamespaceManager);
            if (name != null)
            {
                entitySet.Name = name.Value;
            }
            else
            {
                entitySet.Name = string.Empty;
            }

            var active = GetXElementValueBooleanProperty(entitySetElement, "Active");
            if (active.HasValue)
            {
                entitySet.Active = active.Value;
            }

            var isDefaut = GetXElementValueBooleanProperty(entitySetElement, "IsDefault");
            if (isDefaut.HasValue)
            {
                entitySet.IsDefault = isDefaut.Value;
            }

            var entityMappings = entitySetElement.XPathSelectElements(
                    "s:property[@name='Mappings']/s:list/*",
                    _xmlNamespaceManager);

            entitySet.Mappings = MapEntityMappings(entityMappings);

            return entitySet;
        }

        private List<Garletor.FileTypeSupport.Filters.Common.Settings.EntityMapping> MapEntityMappings(IEnumerable<XElement> entityMappingsElementList)
        {
            var entityMappings = new List<Garletor.FileTypeSupport.Filters.Common.Settings.EntityMapping>();

            foreach (var entityMappingElement in entityMappingsElementList)
            {
                var entityMapping = new Garletor.FileTypeSupport.Filters.Common.Settings.EntityMapping();

                var name = entityMappingElement.XPathSelectElement(
                   "s:property[@name='Name']/s:value",
                   _xmlNamespaceManager);
                if (name != null)
                {
                    entityMapping.Name = name.Value;
                }
                else
                {
                    entityMapping.Name = string.Empty;
                }

                var charAsInt = entityMappingElement.XPathSelectElement(
                    "s:property[@name='CharAsInt']/s:value",
                    _xmlNamespaceManager);
                int charAsIntValue;
                // int.TryParse accepts decimal text only: "169" gives 169, while "0xA9" or a
                // missing value leaves CharAsInt at its default.
                if (charAsInt != null && int.TryParse(charAsInt.Value, out charAsIntValue))
                {
                    entityMapping.CharAsInt = charAsIntValue;
                }

                var active = GetXElementValueBooleanProperty(entityMappingElement, "Active");
                if (active.HasValue)
                {
                    entityMapping.Active = active.Value;
                }

                entityMappings.Add(entityMapping);
            }

            return entityMappings;
        }

        /// <summary>
        /// Returns null when the property or its value element is missing or when the text is not a
        /// boolean; bool.TryParse ignores case and surrounding whitespace, so " True " gives true,
        /// but "1" or "yes" give null.
        /// </summary>
        private bool? GetXElementValueBooleanProperty(XElement element, string propertyName)
        {
            // The property name is inserted into the XPath unescaped; every caller in this class
            // passes a fixed literal.
            var value = element.XPathSelectElement(
                        $"s:property[@name='{propertyName}']/s:value",
                        _xmlNamespaceManager);
            bool valueBool;
            if (value != null && bool.TryParse(value.Value, out valueBool))
            {
                return valueBool;
            }

            return null;
        }
    }
}
