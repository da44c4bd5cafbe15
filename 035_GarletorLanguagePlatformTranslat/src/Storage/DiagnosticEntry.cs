/*
 * Holds one diagnostic log record and reads a log file of such records back as a list. LoadFromLog
 * deserializes the file with Json.NET. If the text does not start with '[', it first wraps the
 * text into a JSON array, and only in that case passes the resulting list to
 * Searcher.FixupSearchFeatures.
 */
namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    using System.Collections.Generic;
    using System.IO;
    using Newtonsoft.Json;

    internal class DiagnosticEntry
    {
        public int Counter { get; set; }
        public string Context { get; set; }
        public int DiagId { get; set; }
        public int ItemIndex { get; set; }
        public string Description { get; set; }
        public double ElapsedMs { get; set; }
        public string RowData { get; set; }

        public override string ToString()
        {
            string shortRowData = RowData ?? string.Empty;
            // Long row data is cut to its first 15 characters plus "..."; for example, a
            // 20-character value shows 15 characters followed by "...".
            if (shortRowData.Length > 15)
                shortRowData = shortRowData.Substring(0, 15)+"...";
            return string.Format("{0}/{1}/{2} {3} - {4}ms - {5}", Counter, ItemIndex, DiagId, Description, ElapsedMs, shortRowData);
        }

        static public List<DiagnosticEntry> LoadFromLog(string logFilePath)
        {
            var json = File.ReadAllText(logFilePath);
            bool needsRepair = false;
            // This branch assumes the file's last character is a trailing comma, so "{...},{...},"
            // becomes "[ {...},{...} ]".
            if (json.Length > 0 && json[0] != '[')
            {
                // Need to wrap the json with [ ] because Logger.LogDiagnostics doesn't
                // do that.
                json = json.Substring(0, json.Length - 1); // Strip off trailing comma
                json = "[ " + json + " ]";
                needsRepair = true;
            }

            var diagnosticEntries = JsonConvert.DeserializeObject<List<DiagnosticEntry>>(json);
			if (needsRepair)
				Searcher.FixupSearchFeatures(diagnosticEntries);   
            return diagnosticEntries;
        }
    }
}
