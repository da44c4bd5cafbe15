using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer.SatelliteWriters
{
    /// <summary>
    /// Populates the satellite of a WPF assembly. Its texts are the strings of the .resources files that the XAML
    /// refers to; the parser gives them in the order of the XAML pages that use them, so one resource file's strings
    /// may come in several runs. They are gathered per resource file and each file is written once, at the end.
    /// </summary>
    internal class WpfSatelliteWriter : ISatelliteWriter
    {
        private readonly Dictionary<string, List<KeyValuePair<string, string>>> _resources = new Dictionary<string, List<KeyValuePair<string, string>>>();

        public ParagraphUnitTextCollector ParagraphUnitTextCollector { get; set; }
        public string TargetCulture { get; set; }
        public SatelliteGenerator SatelliteGenerator { get; set; }
        public bool TargetIsRtl { get; set; }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit, ContentRestriction contentRestriction)
        {
            if (paragraphUnit.IsStructure)
            {
                return;
            }

            // The first context is the string's own: it names its key and its resource file.
            var context = paragraphUnit.Properties.Contexts.Contexts.First();
            var resourceFileName = context.GetMetaData("resourceFileName");
            var paragraph = contentRestriction == ContentRestriction.SourceOnly ? paragraphUnit.Source : paragraphUnit.Target;

            if (!_resources.TryGetValue(resourceFileName, out var entries))
            {
                entries = new List<KeyValuePair<string, string>>();
                _resources.Add(resourceFileName, entries);
            }

            entries.Add(new KeyValuePair<string, string>(context.GetMetaData("resourceKey"), ParagraphUnitTextCollector.Collect(paragraph)));
        }

        public void EndOfFile()
        {
            foreach (var resource in _resources)
            {
                // "App.Strings.resources" with "de" gives "App.Strings.de.resources".
                var endOfBaseNameIndex = resource.Key.LastIndexOf('.');
                SatelliteGenerator.DefineActiveResource(resource.Key.Substring(0, endOfBaseNameIndex) + "." + TargetCulture + resource.Key.Substring(endOfBaseNameIndex));
                foreach (var entry in resource.Value)
                {
                    SatelliteGenerator.WriteResource(entry.Key, entry.Value);
                }
            }

            _resources.Clear();
        }
    }
}
