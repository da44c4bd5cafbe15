/*
 * Turns a WinForms resx into paragraph units in two passes. Parse reads every key and splits it
 * into a control id and a property. It gathers text values plus the Name and Type entries into one
 * CacheEntry per control, because a control's keys can arrive in any order. Only after the
 * enumerator is used up does CreateParagraphUnits walk the cache in first-seen order. It builds
 * one structure node per control and one paragraph unit per text, tags each unit with metadata,
 * and raises it through OnParagraphUnitCreated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx
{
    internal class WinFormControlResxParser : AbstractResxParser
    {
        /// <summary>
        /// This is our resources' uber cache. The structure is rather self-explanatory here and 
        /// is basically to overcome the fact that unfortunately we get the resource names not in the
        /// order we would like to create the structures. So we instead fill a cache with a control's
        /// name and when we parse the second or following resources we can determine which cache 
        /// entry we should use and fill this cache with those resource data.
        /// When all resources are read from the enumerator, the cache is parsed and we create a 
        /// number of paragraph units which are handed to the paragraph unit created handler.
        /// </summary>
        public List<CacheEntry> NodesCache { get; set; }

        public WinFormControlResxParser()
        {
            NodesCache = new List<CacheEntry>();
        }

        public override void Parse(string resourceName, IEnumerator<KeyValuePair<string, object>> resourceEnumerator,
            IStructureInfo fileStructureInfo, IContextInfo fileContextInfo)
        {
            // Keys such as "okButton.Text", ">>okButton.Name" and ">>okButton.Type" all land in
            // the same entry. Other properties, such as Size, are ignored.
            while (resourceEnumerator.MoveNext())
            {
                if (TryGetResource(resourceEnumerator.Current.Key, out var controlId, out var propertyName))
                    if (ResxHelpers.IsWinFormText(propertyName) || propertyName == "Name" || propertyName == "Type")
                    {
                        // The entry is created before the value's type is checked, so a control
                        // whose values are all non-strings still gets an empty entry.
                        var cacheEntry = GetOrAddCacheEntry(controlId);
                        if (resourceEnumerator.Current.Value is string stringValue)
                            SetProperty(cacheEntry, propertyName, stringValue);
                    }
            }

            CreateParagraphUnits(resourceName, fileStructureInfo, fileContextInfo);
        }

        /// <summary>
        /// Examples: "&gt;&gt;okButton.Name" gives control okButton and property Name, and
        /// "$this.Text" gives control $this and property Text. A nested key such as "a.b.c" splits
        /// at its first dot into "a" and "b.c". Blank keys and keys with no dot return false with
        /// both outputs null.
        /// </summary>
        public bool TryGetResource(string resourceKey, out string controlId, out string propertyName)
        {
            if (string.IsNullOrWhiteSpace(resourceKey))
            {
                controlId = null;
                propertyName = null;
                return false;
            }

            // Stripping the ">>" metadata prefix lets ">>okButton.Name" share the okButton control
            // id with "okButton.Text".
            if (resourceKey.StartsWith(">>", StringComparison.Ordinal))
                resourceKey = resourceKey.Substring(2);

            var separatorIndex = resourceKey.IndexOf('.');
            if (separatorIndex < 0)
            {
                controlId = null;
                propertyName = null;
                return false;
            }

            controlId = resourceKey.Substring(0, separatorIndex);
            propertyName = resourceKey.Substring(controlId.Length + 1);
            return true;
        }

        /// <summary>
        /// The lookup is a linear search by control id. New entries go at the end, so paragraph
        /// units are later emitted in the order controls first appear.
        /// </summary>
        private CacheEntry GetOrAddCacheEntry(string controlId)
        {
            var cacheEntry = NodesCache.FirstOrDefault(ce => ce.ControlId == controlId);
            if (cacheEntry == null)
            {
                cacheEntry = new CacheEntry(controlId);
                NodesCache.Add(cacheEntry);
            }

            return cacheEntry;
        }

        /// <summary>
        /// Text and Items values are appended, so one control can hold several strings. A repeated
        /// Name or Type overwrites the earlier value.
        /// </summary>
        private void SetProperty(CacheEntry cacheEntry, string propertyName, string stringValue)
        {
            if (ResxHelpers.IsWinFormText(propertyName))
            {
                cacheEntry.LocalizableContent.Add(new LocalizableContentItem {PropertyName = propertyName, Text = stringValue});
            }
            else if (propertyName == "Name")
            {
                cacheEntry.Name = stringValue;
            }
            else if (propertyName == "Type")
            {
                // Keeps the short type name: "System.Windows.Forms.Button, System.Windows.Forms"
                // gives "System.Windows.Forms.Button" at the comma, then "Button" at the last dot.
                // That short name is what ContextInfoFactory matches against its fixed entries.
                cacheEntry.Type = stringValue.Split(',').First().Split('.').Last();
            }
        }

        /// <summary>
        /// Runs once every resource has been read into NodesCache. Each control gets one structure
        /// node under the file's structure, shared by all of its paragraph units.
        /// </summary>
        public void CreateParagraphUnits(string resourceName, IStructureInfo fileStructureInfo, IContextInfo fileContextInfo)
        {
            foreach (var cachedNode in NodesCache)
            {
                // The segment id comes from the control's Name value rather than from its key id,
                // e.g. "Forms.Main.okButton.Text". Every text item of that control shares it.
                var sidKey = ResxHelpers.SidKeyProvider(resourceName, cachedNode.Name);
                var node = GarletorFrameworkService.CreateStandardContextInfo(cachedNode.Type, cachedNode.Name, cachedNode.Name);
                var structureNode = GarletorFrameworkService.StructureInfo(node, true, fileStructureInfo);

                foreach (var localizableContent in cachedNode.LocalizableContent)
                {
                    // Items without text are skipped, so no empty paragraph unit is raised for
                    // them.
                    if (localizableContent.Text == null)
                        continue;

                    // A fresh context is built per item, so each unit carries its own
                    // property-name metadata alongside the control id, type and segment id.
                    var context = ContextInfoFactory.CreateContextInfo(cachedNode.Type, cachedNode.Name, GarletorFrameworkService.CreateContextInfo);
                    context.SetMetaData("resourceKey", cachedNode.ControlId);
                    context.SetMetaData("winFormsResourceType", cachedNode.Type);
                    context.SetMetaData("winFormsResourcePropertyName", localizableContent.PropertyName);
                    context.SetMetaData("GARLETOR:SpiceId", sidKey);
                    var paragraphUnit = CreateParagraphUnit(localizableContent.Text, context);
                    AttachContextInfosToParagraph(paragraphUnit, context, structureNode, fileContextInfo);
                    OnParagraphUnitCreated(paragraphUnit);
                }
            }
        }

        public IParagraphUnit CreateParagraphUnit(string resourceText, IContextInfo contextInfo)
        { 
            var paragraphUnit = GarletorFrameworkService.CreateParagraphUnit();
            // With the setting on, the text is split around '&', so a hot-key marker such as the
            // one in "&Save" goes through the placeholder helper rather than staying plain text.
            if (CommonSettings.ConvertHotKeyCharacterToPlaceholder)
            {
                ParserHelper.SplitTextIntoMarkupData(paragraphUnit, resourceText, '&', GarletorFrameworkService, contextInfo);
            }
            else
            {
           		paragraphUnit.Source.Add(GarletorFrameworkService.CreateText(resourceText));
            }

            return paragraphUnit;
        }

        /// <summary>
        /// The element context is added before the file context, and then the control's structure
        /// node.
        /// </summary>
        private void AttachContextInfosToParagraph(IParagraphUnit paragraphUnit, IContextInfo contextInfo, IStructureInfo structureInfo, IContextInfo fileContextInfo)
        {
            paragraphUnit.AddContextInfo(contextInfo);
            paragraphUnit.AddContextInfo(fileContextInfo);
            paragraphUnit.AddStructureInfo(structureInfo);
        }
    }

    internal class CacheEntry
    {
        public string ControlId { get; }
        public List<LocalizableContentItem> LocalizableContent { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }

        public CacheEntry(string controlId)
        {
            ControlId = controlId;
            LocalizableContent = new List<LocalizableContentItem>();
        }
    }

    internal class LocalizableContentItem
    {
        public string PropertyName { get; set; }
        public string Text { get; set; }
    }
}
