/*
 * Declares a writer for a log file whose path it exposes, taking titles, plain or dated lines,
 * blank lines and name/value groups. Because it is IDisposable, whoever holds it disposes it.
 */
using System;

namespace Garletor.TranslationStudio.Common.Helpers
{
    /// <summary>
    /// Writes text to a log file.
    /// </summary>
    public interface ILogWriter : IDisposable
    {
        string LogFilePath { get; }

        void WriteTitle(string title);

        void WriteLine(string text);

        void WriteLineWithDate(string text);

        void WriteLines(int lines);

        void WriteLine();

        void WriteNameValuePairs(params string[][] nameValuePairs);

        void Flush();
    }
}
