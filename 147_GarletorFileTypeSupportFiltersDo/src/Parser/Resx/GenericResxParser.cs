/*
 * Walks a resource enumerator to its end and turns each string-valued entry into one paragraph
 * unit. Each unit is tagged with its key, a SID built from the resource name and key, and a Resx
 * type marker, and is then passed to OnParagraphUnitCreated.
 */
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx
{
    internal class GenericResxParser : AbstractResxParser
    {
        public override void Parse(string resourceName, IEnumerator<KeyValuePair<string, object>> resourceEnumerator, IStructureInfo fileStructureInfo, IContextInfo fileContextInfo)
        {
            while (resourceEnumerator.MoveNext())
            {
                var key = resourceEnumerator.Current.Key;
                // The as-cast yields null for any non-string value and for a null value, so both
                // are skipped below.
                var value = resourceEnumerator.Current.Value as string;

                // We only localize strings
                if (value == null)
                    continue;

                // The SID depends on both the full resource name and the key, so equal keys in
                // different resources get different SIDs.
                var garletor_SID = ResxHelpers.SidKeyProvider(resourceName, key);

                var contextInfo = ContextInfoFactory.CreateContextInfo("Label", key, GarletorFrameworkService.CreateContextInfo);
                contextInfo.SetMetaData("resourceKey", key);
                contextInfo.SetMetaData("GARLETOR:SpiceId", garletor_SID);
                contextInfo.SetMetaData("winFormsResourceType", "Resx");

                var details = GarletorFrameworkService.CreateStandardContextInfo("Label", key, key);

                var structureInfo = GarletorFrameworkService.StructureInfo(details, true, fileStructureInfo);

                var paragraphText = GarletorFrameworkService.CreateText(value);

                var paragraphUnit = GarletorFrameworkService.CreateParagraphUnit(contextInfo, structureInfo, fileContextInfo);

                paragraphUnit.Source.Add(paragraphText);

                // OnParagraphUnitCreated must be set before Parse, because invoking a null
                // delegate throws; ResxFileParser sets it to forward each unit to the bilingual
                // content handler.
                OnParagraphUnitCreated(paragraphUnit);
            }
        }
    }
}
