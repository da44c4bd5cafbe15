/*
 * Writes entries to a UTF-16 file inside one mtf root element. The constructor writes the XML
 * declaration and opening tag, Write appends each entry's markup and flushes, and Close writes the
 * closing tag and closes the stream, so Close must follow the last Write.
 */
using System;
using System.IO;
using System.Xml;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.IO
{
    public class MtiXReader
    {
        public MtiXReader(string fileName)
        {
        }
    }

    public class MtiXWriter
    {
        private StreamWriter writer;

        public MtiXWriter(string fileName)
        {
            // File.Create replaces any existing file of that name.
            this.writer = new StreamWriter(File.Create(fileName), System.Text.Encoding.Unicode);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "UTF-16", string.Empty));
            writer.WriteLine(xmlDocument.InnerXml);		
            writer.WriteLine("<mtf>");
        }

        public void Write(XmlDocument xmlEntry)
        {
            writer.Write(xmlEntry.InnerXml);
            writer.Flush();
        }

        public void Close()
        {
            writer.WriteLine("</mtf>");
            writer.Close();
        }
    }
}
