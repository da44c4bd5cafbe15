/*
 * Collects PDF document info as an ordered list of key/value entries. A caller must start an entry
 * with AddEntry before appending value pieces, because AppendToLastEntry writes only into the most
 * recent entry. Each entry concatenates the values it receives and remembers where the first one
 * came from.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class PdfDocInfo
    {
        public List<PdfDocInfoEntry> Entries { get; }

        public PdfDocInfo()
        {
            Entries = new List<PdfDocInfoEntry>();
        }

        public void AddEntry(string key)
        {
            Entries.Add(new PdfDocInfoEntry(key));
        }

        public void AppendToLastEntry(MifEntity valueEntity)
        {
            // If there are no entries yet, the value is dropped silently.
            Entries.LastOrDefault()?.Append(valueEntity);
        }
    }

    internal class PdfDocInfoEntry : IMessage
    {
        public string Key { get; }

        public PdfDocInfoEntry(string key)
        {
            Key = key;
        }

        public EntityLocation StartLocation { get; set; }

        public System.Text.StringBuilder Value { get; set; }

        public void Append(MifEntity valueEntity)
        {
            // The first appended value sets StartLocation, and later values only add text.
            if (StartLocation == null)
            {
                StartLocation = valueEntity.Location;
            }

            if (Value == null)
            {
                Value = new System.Text.StringBuilder();
            }

            Value.Append(valueEntity.Value);
        }
    }
}
