using System;
using System.Xml.Serialization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    /// <summary>
    /// One comment of the comments file: its text, who wrote it, how severe, and when.
    /// </summary>
    [XmlType("Comment")]
    public class Comment : CommentSerializable
    {
        public string Text { get; set; }

        public string User { get; set; }

        public Severity Severity { get; set; }

        public DateTime Date { get; set; }

        [XmlIgnore]
        public bool DateSpecified { get; set; }

        public string Version { get; set; }
    }
}
