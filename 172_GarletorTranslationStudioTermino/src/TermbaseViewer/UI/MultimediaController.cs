 /*
  * Reads a file, wraps its bytes as base64 text inside a small XML document, and passes that XML
  * to the termbase's AddBLOB together with the concept id and the file's extension. The result is
  * whatever AddBLOB returns, or -1 when the termbase or path is missing or when reading or adding
  * throws, in which case the exception is shown through the message service.
  */
 using System;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI
{
    public static class MultimediaController
    {
        public static int AddMultimediaToTermbase(ITermbaseViewerTerminologyProvider termbase, int conceptId, string filePath)
        {
            if (termbase == null || filePath == null || filePath.Length == 0)
            {
                return -1;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<?xml version='1.0' ?> <root/>");
            doc.DocumentElement.SetAttribute("xmlns:dt", "urn:schemas-microsoft-com:datatypes");
            // The dt:dt="bin.base64" attribute marks the element's content as base64-encoded
            // binary under the datatypes namespace declared on the root.
            XmlAttribute att = doc.CreateAttribute("dt", "dt", "urn:schemas-microsoft-com:datatypes");
            att.InnerText = "bin.base64";
            XmlElement file = doc.CreateElement("file1");
            
            file.Attributes.Append(att);

            try
            {
                byte[] bytes = File.ReadAllBytes(filePath);
                file.InnerText = Convert.ToBase64String(bytes);
                doc.DocumentElement.AppendChild(file);
                // The extension keeps its dot, so "logo.png" gives ".png".
                return termbase.AddBLOB(conceptId, Path.GetExtension(filePath), doc.InnerXml);
            }
            catch (Exception e)
            {
                GlobalServices.MessageService.ShowError(e.ToString() + e.Message + e.StackTrace);
            }

            return -1;
        }
    }
}
