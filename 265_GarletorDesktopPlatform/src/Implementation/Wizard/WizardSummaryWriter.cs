/*
 * Builds an HTML summary document in memory by writing lines through a StringWriter into a shared
 * StringBuilder. Callers start with WriteStartSummary, which emits the head and an embedded
 * stylesheet, then add headings, paragraphs, bulleted lists and tables, and finish with
 * WriteEndSummary, which closes the writer; SummaryText then returns everything written. Text and
 * labels are inserted verbatim, so any markup in them becomes part of the document.
 */
using System.IO;
using System.Reflection;
using System.Text;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Desktop.Platform.Implementation.Wizard
{
    internal class WizardSummaryWriter : IWizardSummaryWriter
    {
        /// <summary>
        /// Holds every line written so far, so SummaryText reflects all output up to that point.
        /// </summary>
        private StringBuilder _sb;
        private StringWriter _writer;

        public WizardSummaryWriter()
        {
            _sb = new StringBuilder();
            _writer = new StringWriter(_sb);
        }

        public void WriteHeading(string text)
        {            
            WriteElementString("H2", text);            
        }

        public void WriteParagraph(string text)
        {            
            WriteElementString("P", text);            
        }

        public void WriteBulletedListStart()
        {
            _writer.WriteLine("<UL class=InfoList>");
        }

        public void WriteBulletedListItem(string text)
        {
            WriteElementString("LI", text);
        }

        public void WriteBulletedListEnd()
        {
            _writer.WriteLine("</UL>");
        }

        public void WriterTableStart()
        {
            _writer.WriteLine("<TABLE class=InfoList>");
            _writer.WriteLine("<TBODY>");
        }

        /// <summary>
        /// Emits one row with the label cell before the data cell, and belongs between
        /// WriterTableStart and WriterTableEnd.
        /// </summary>
        public void WriteTableRow(string label, string text)
        {
            _writer.WriteLine("<TR>");
            _writer.WriteLine(string.Format("<TD class=InfoItem>{0}</TD>", label));
            _writer.WriteLine(string.Format("<TD class=InfoData>{0}</TD>", text));                          
            _writer.WriteLine("</TR>");
        }

        public void WriterTableEnd()
        {
            _writer.WriteLine("</TBODY>");
            _writer.WriteLine("</TABLE>");
        }

        public void WriteStartSummary()
        {            
            _writer.WriteLine("<HTML>");
            _writer.WriteLine("<HEAD>");
            _writer.WriteLine("<TITLE>Wizard Summary</TITLE>");
            _writer.WriteLine("<STYLE type=\"text/css\">");
            WriteStyleSheet();
            _writer.WriteLine("</STYLE>");
            _writer.WriteLine("</HEAD>");
            _writer.WriteLine("<BODY>");                        
        }

        public void WriteEndSummary()
        {
            _writer.WriteLine("</BODY>");
            _writer.WriteLine("</HTML>");

            // Once the writer is closed, further writes throw ObjectDisposedException, so this
            // must be the last call; SummaryText still works because it reads the StringBuilder.
            _writer.Close();
        }

        public string SummaryText
        {
            get { return _sb.ToString(); }            
        }

        private void WriteStyleSheet()
        {
            // The stylesheet must be embedded in this assembly under this exact manifest name, or
            // GetManifestResourceStream returns null.
            const string embeddedResource = "Garletor.Desktop.Platform.Implementation.Wizard.summary.css";            
            var asm = Assembly.GetExecutingAssembly();

            using (Stream stm = asm.GetManifestResourceStream(embeddedResource))
            {
                using (StreamReader sr = new StreamReader(stm))
                {
                    string styleSheet = sr.ReadToEnd();
                    _writer.WriteLine(styleSheet);                                                           
                }
            }
        }

        private void WriteElementString(string element, string text)
        {
            // The element name fills both {0} slots, so element "P" and text "Hi" give <P>Hi</P>.
            _writer.WriteLine(string.Format("<{0}>{1}</{0}>", element, text));
        }
    }
}
