/*
 * Base for parsers that turn the entries of one .resources stream into paragraph units. The owner
 * sets the callback, the service and the settings before calling Parse, and each unit produced
 * goes to OnParagraphUnitCreated.
 */
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx
{
    internal abstract class AbstractResxParser
    {
        public Action<IParagraphUnit> OnParagraphUnitCreated { get; set; }
        
        public GarletorFrameworkService GarletorFrameworkService { get; set; }

        public CommonSettings CommonSettings { get; set; }
        
        public abstract void Parse(string resourceName, IEnumerator<KeyValuePair<string, object>> resourceEnumerator, IStructureInfo fileStructureInfo, IContextInfo fileContextInfo);
    }
}
