/*
 * Keeps hash pairs keyed by segment id and moves them to and from XML. Entries are added one by
 * one or loaded by the static reader. The writer puts one <segment> element per stored entry
 * inside a <list> element, whose attributes carry the project, file and language. The reader
 * returns the file path and language through out parameters, using the same attribute names the
 * writer emits.
 */
namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public class SegmentHashes
    {
		/// <summary>
		/// Keys are segment ids, so under Dictionary rules a null id or a repeated id throws on
		/// Add.
		/// </summary>
		private readonly Dictionary<string, SegmentHashData> _hashStorage = new Dictionary<string, SegmentHashData>();

        public void WriteSegmentHashesToXml(StreamWriter writer
			, string projectName
			, string bilingualFilePath
			, string language)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            // The XmlWriter wraps the caller's StreamWriter. With default settings CloseOutput is
            // false, so closing it at the end flushes the XML but leaves the StreamWriter open for
            // the caller.
            XmlWriter xWriter = XmlWriter.Create(writer, settings);

            xWriter.WriteStartDocument();

            // Write <list> element. 
            xWriter.WriteStartElement("list");
            xWriter.WriteAttributeString("project", projectName);
            xWriter.WriteAttributeString("file", bilingualFilePath);
            xWriter.WriteAttributeString("lang", language);

            // Write <segment> elements.
            foreach (KeyValuePair<string, SegmentHashData> hash in _hashStorage)
            {
                xWriter.WriteStartElement("segment");
                xWriter.WriteAttributeString("id", hash.Key);
                xWriter.WriteAttributeString("sourcehash", hash.Value.SourceHash);
                xWriter.WriteAttributeString("targethash", hash.Value.TargetHash);
                xWriter.WriteEndElement();
            }

            xWriter.WriteEndElement();

            xWriter.WriteEndDocument();

            xWriter.Close();
        }

        /// <summary>
        /// Scans every element node: a &lt;list&gt; element sets the out values and each
        /// &lt;segment&gt; element becomes an entry. If no &lt;list&gt; element with attributes is
        /// found, both out values stay null.
        /// </summary>
        public static SegmentHashes ReadSegmentHashes(StreamReader reader, out string bilingualFilePath, out string language)
        {
            bilingualFilePath = null;
            language = null;
            XmlReader xReader = XmlReader.Create(reader);

            var hashes = new SegmentHashes();

            while (xReader.Read())
            {
                if (xReader.NodeType == XmlNodeType.Element)
                {
                    if (xReader.Name == "segment" && xReader.HasAttributes)
                    {
                        xReader.MoveToAttribute("id");
                        // GetAttribute looks up by name, so its result does not depend on the
                        // MoveToAttribute call before it. A missing attribute yields null, and a
                        // null id makes Add throw.
                        string id = xReader.GetAttribute("id");
                        xReader.MoveToAttribute("sourcehash");
                        string sourceHash = xReader.GetAttribute("sourcehash");
                        xReader.MoveToAttribute("targethash");
                        string targetHash = xReader.GetAttribute("targethash");

                        hashes.Add(id, sourceHash, targetHash);
                    }
                    else if (xReader.Name == "list" && xReader.HasAttributes)
                    {
                        xReader.MoveToAttribute("lang");
                        language = xReader.GetAttribute("lang");
                        xReader.MoveToAttribute("file");
                        bilingualFilePath = xReader.GetAttribute("file");
                    }
                }
            }

            return hashes;
        }

        public void Add(string segmentId, string sourceHash, string targetHash)
        {
            Add(segmentId, new SegmentHashData(sourceHash, targetHash));
        }

        public void Add(string segmentId, SegmentHashData segmentHash)
        {
            _hashStorage.Add(segmentId, segmentHash);
        }

        public bool ContainsSegment(string segmentId)
        {
            return _hashStorage.ContainsKey(segmentId);
        }

        public SegmentHashData this[string segmentId]
        {
            get
            {
                return _hashStorage[segmentId];
            }
        }

        public void Clear()
        {
            _hashStorage.Clear();
        }
    }
}
