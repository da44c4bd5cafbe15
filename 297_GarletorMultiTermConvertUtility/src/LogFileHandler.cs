using System;
using System.Text;
using System.Xml;

namespace Garletor.MultiTerm.Convert.Utility
{
    /// <summary>
    /// Class used to log messages of the converter
    /// </summary>
    public class LogFileHandler
    {
        /// <summary>
        /// The log-writer
        /// </summary>
        protected XmlTextWriter LogWriter;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogFileHandler"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public LogFileHandler(string fileName)
        {
            // An existing file of this name is overwritten, not appended to.
            LogWriter = new XmlTextWriter(fileName, Encoding.UTF8);
        }

        /// <summary>
        /// Open this log-file
        /// </summary>
        public void Open()
        {
            // Must be called once before any Write method so every element sits inside logRoot.
            LogWriter.WriteStartDocument();
            LogWriter.WriteStartElement("logRoot");
        }

        /// <summary>
        /// Close this log-file.
        /// </summary>
        public void Close()
        {
            // Closes logRoot opened in Open; calling Close without Open leaves no element to end
            // and the writer throws.
            LogWriter.WriteEndElement();
            LogWriter.WriteEndDocument();

            LogWriter.Close();
        }

        /// <summary>
        /// Writes the message.
        /// </summary>
        /// <param name="paramList">The param list.</param>
        public virtual void WriteMessage(params object[] paramList)
        {
        }

        /// <summary>
        /// Writes the copyright info.
        /// </summary>
        /// <param name="info">The info.</param>
        public void WriteCopyrightInfo(string info)
        {
            LogWriter.WriteStartElement("copyright");
            LogWriter.WriteString(info);
            LogWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the time.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        public void WriteTime(DateTime startTime, DateTime endTime)
        {
            TimeSpan totalDuration = endTime - startTime;
            // Converting the span's ticks to a DateTime lets "HH:mm:ss" format it, e.g. 1h 5m 30s
            // shows as 01:05:30. A run of a day or longer wraps, so 25h shows as 01:00:00, and a
            // negative span (end before start) throws.
            DateTime durationTime = new DateTime(totalDuration.Ticks);

            LogWriter.WriteStartElement("startTime");
            // Short time strings follow the current culture and drop seconds and the date.
            LogWriter.WriteString(startTime.ToShortTimeString());
            LogWriter.WriteEndElement();

            LogWriter.WriteStartElement("endTime");
            LogWriter.WriteString(endTime.ToShortTimeString());
            LogWriter.WriteEndElement();

            LogWriter.WriteStartElement("duration");
            LogWriter.WriteString(durationTime.ToString("HH:mm:ss"));
            LogWriter.WriteEndElement();
        }
    }
}
