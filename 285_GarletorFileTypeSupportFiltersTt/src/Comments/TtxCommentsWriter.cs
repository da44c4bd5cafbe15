using System.Xml;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    public class TtxCommentsWriter
    {
        /// <summary>
        /// Create the comments XML file if we have any comments.
        /// </summary>
        public void WriteCommentsXmlFile(CommentsFile commentsFile, string outputFilePath)
        {
            // Nothing is written when both lists are empty, so no file is created or overwritten.
            if (commentsFile.Segments.Count > 0 || commentsFile.Comments.Count > 0)
            {
                // For an output path of "out.ttx" this gives "out.ttx.comments".
                string filename = outputFilePath + ".comments";
                commentsFile.SerializeToFile(filename);
            }
        }
    }

    /// <summary>
    /// Used to redirect XML output to a string.
    /// </summary>
    public class XmlStringWriter : XmlTextWriter
    {
        public XmlStringWriter(TextWriter w)
            : base(w)
        {
        }

        /// <summary>
        /// Overridden to prevent a root-level processing instruction "version=1.0 utf=16" from being written.
        /// </summary>
        public override void WriteStartDocument()
        {
        }

        /// <summary>
        /// Overridden to prevent a root-level processing instruction "version=1.0 utf=16" from being written.
        /// </summary>
        public override void WriteStartDocument(bool standalone)
        {
        }
    }
}
