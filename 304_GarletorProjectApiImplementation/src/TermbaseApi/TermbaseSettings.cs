using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// A project termbase's settings with the fields chosen for its hits, kept in the same settings XML (an element the
    /// termbase settings themselves do not read).
    /// </summary>
    [XmlRoot("TermbaseSettings")]
    [XmlType("ProjectTermbaseSettings")]
    public class TermbaseSettings : Garletor.MultiTerm.Core.Settings.TermbaseSettings
    {
        public List<Field> Fields { get; set; }

        public new static TermbaseSettings FromXml(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (TermbaseSettings)new XmlSerializer(typeof(TermbaseSettings)).Deserialize(reader);
            }
        }
    }
}
