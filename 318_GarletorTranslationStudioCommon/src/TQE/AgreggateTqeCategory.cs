/*
 * Holds one color label and the score range that each system gives it. XmlSerializer can't write a
 * Dictionary, so Systems is skipped and SystemsXmlProxy stands in for it as an array of key/value
 * elements that is built on read and turned back into the dictionary on write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Common.TQE
{
    public class AgreggateTqeCategory
    {
        public string ColorHex { get; set; }
        public string Label { get; set; }

        // Key: System, Value: Label Range
        [XmlIgnore]
        public Dictionary<string, LabelRange> Systems { get; set; }

        [XmlArray("Systems")]
        [XmlArrayItem("System")]
        public KeyValueElement[] SystemsXmlProxy
        {
            get
            {
                return Systems?.Select(x => new KeyValueElement { Key = x.Key, Value = x.Value }).ToArray()
                       ?? new KeyValueElement[0];
            }

            set
            {
                // Duplicate keys in the incoming array make ToDictionary throw, so each system may
                // appear only once per label.
                Systems = value.ToDictionary(x => x.Key, x => x.Value);
            }
        }

        [Serializable]
        public class KeyValueElement
        {
            public string Key { get; set; }
            public LabelRange Value { get; set; }
        }


    }
}
