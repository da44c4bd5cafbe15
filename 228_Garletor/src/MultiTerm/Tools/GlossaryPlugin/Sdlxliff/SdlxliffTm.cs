using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Sdlxliff
{
    /// <summary>
    /// Reads a bilingual (sdlxliff) file as a translation memory: one translation unit a segment, in file order. A
    /// segment is a seg-source mrk of type "seg" (with the target mrk of the same id); a unit without segmentation gives
    /// its whole source. Units marked translate="no" are left out.
    /// </summary>
    public class SdlxliffTm
    {
        private IEnumerator<Tu> _units;

        /// <summary>
        /// With StripTags, a segment's source and target are their text only; else they keep their inline XML.
        /// </summary>
        public bool StripTags { get; set; }

        public void Open(string path)
        {
            Close();
            var document = XDocument.Load(path, LoadOptions.PreserveWhitespace);
            _units = ReadUnits(document).GetEnumerator();
        }

        /// <summary>
        /// The next translation unit; null once the file is read (or when none is open).
        /// </summary>
        public Tu NextTu()
        {
            if (_units == null || !_units.MoveNext())
            {
                return null;
            }
            return _units.Current;
        }

        public void Close()
        {
            _units?.Dispose();
            _units = null;
        }

        private IEnumerable<Tu> ReadUnits(XDocument document)
        {
            foreach (var unit in document.Descendants().Where(element => element.Name.LocalName == "trans-unit"))
            {
                if ((string)unit.Attribute("translate") == "no")
                {
                    continue;
                }
                var segSource = Child(unit, "seg-source");
                var target = Child(unit, "target");
                var segments = segSource == null ? new List<XElement>() : Segments(segSource).ToList();
                if (segments.Count == 0)
                {
                    var source = Child(unit, "source");
                    if (source != null)
                    {
                        yield return new Tu { Id = (string)unit.Attribute("id"), Source = Content(source), Target = target == null ? null : Content(target) };
                    }
                    continue;
                }
                foreach (var segment in segments)
                {
                    var id = (string)segment.Attribute("mid");
                    var targetSegment = target == null ? null : Segments(target).FirstOrDefault(item => (string)item.Attribute("mid") == id);
                    yield return new Tu { Id = id, Source = Content(segment), Target = targetSegment == null ? null : Content(targetSegment) };
                }
            }
        }

        private static XElement Child(XElement element, string localName)
        {
            return element.Elements().FirstOrDefault(child => child.Name.LocalName == localName);
        }

        private static IEnumerable<XElement> Segments(XElement container)
        {
            return container.Descendants().Where(element => element.Name.LocalName == "mrk" && (string)element.Attribute("mtype") == "seg");
        }

        private string Content(XElement element)
        {
            return StripTags ? string.Concat(element.DescendantNodes().OfType<XText>().Select(text => text.Value))
                : string.Concat(element.Nodes().Select(node => node.ToString(SaveOptions.DisableFormatting)));
        }
    }
}
