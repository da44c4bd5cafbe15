/*
 * Turns a collection of messages into an XML string: a Messages root holding one Message element
 * per item. Each message's properties, read by reflection on the IMessage interface, become child
 * elements with trimmed text, and the properties of its location are nested in a Location element
 * written last. Serialize creates a new writer for each call and shares it with WriteMessage
 * through a field, so WriteMessage only works while Serialize is running.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Text;
using System.Xml;

using Drarovex.Interop.MessageCollection;

namespace Garletor.ProjectApi.AutomaticTasks.Verification
{
    public class MessageCollectionXmlSerializer
    {
        private const string MESSAGES_ELEMENT = "Messages";
        private const string MESSAGE_ELEMENT = "Message";
        private const string LOCATION_ELEMENT = "Location";

        private const string ORIGINATORNAME_ELEMENT = "OriginatorName";

        private XmlTextWriter _xmlWriter;
        private bool _extended;
        /// <summary>
        /// Read only when extended is true, and it must then contain every OriginatorClassId in the
        /// input, or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> _originatorToNameMap;

        public MessageCollectionXmlSerializer(bool extended,
            Dictionary<string, string> originatorToNameMap)
        {
            _extended = extended;
            _originatorToNameMap = originatorToNameMap;
        }

        public string Serialize(IMessages messages)
        {
            StringBuilder sb = new StringBuilder();
            _xmlWriter = new XmlTextWriter(new StringWriter(sb));

            // No WriteStartDocument call is made, so the output has no XML declaration; an empty
            // collection gives just an empty Messages element.
            _xmlWriter.WriteStartElement(MESSAGES_ELEMENT);
            foreach (IMessage msg in messages)
            {
                WriteMessage(msg);
            }
            _xmlWriter.WriteEndElement();

            return sb.ToString();
        }

        private void WriteMessage(IMessage msg)
        {
            _xmlWriter.WriteStartElement(MESSAGE_ELEMENT);

            foreach (PropertyInfo pi in typeof(IMessage).GetProperties())
            {
                // Location is skipped here because it is an object, written as its own nested
                // element below.
                if (pi.Name != LOCATION_ELEMENT)
                {
                    _xmlWriter.WriteStartElement(pi.Name);
                    // A null property value throws NullReferenceException on ToString.
                    _xmlWriter.WriteString(pi.GetValue(msg, null).ToString().Trim());
                    _xmlWriter.WriteEndElement();
                }
            }

            if (_extended)
            {
                _xmlWriter.WriteStartElement(ORIGINATORNAME_ELEMENT);
                _xmlWriter.WriteString(_originatorToNameMap[msg.OriginatorClassId]);
                _xmlWriter.WriteEndElement();
            }

            // Written after the other fields and the originator name, so Location is always the
            // last child of Message.
            _xmlWriter.WriteStartElement(LOCATION_ELEMENT);
            foreach (PropertyInfo pi in typeof(ILocation).GetProperties())
            {
                _xmlWriter.WriteStartElement(pi.Name);
                _xmlWriter.WriteString(pi.GetValue(msg.Location, null).ToString().Trim());
                _xmlWriter.WriteEndElement();
            }
            _xmlWriter.WriteEndElement();

            _xmlWriter.WriteEndElement();
        }
    }
}
