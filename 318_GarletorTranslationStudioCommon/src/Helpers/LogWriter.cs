using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Garletor.TranslationStudio.Common.Helpers
{
	/// <summary>
	/// Writes a log to a text file (UTF-8), adding to what the file holds: titles underlined, name and value pairs
	/// in aligned columns, lines with the local date and time in front.
	/// </summary>
	public class LogWriter : ILogWriter
	{
		private readonly StreamWriter _writer;

		public LogWriter(string logFilePath)
		{
			LogFilePath = logFilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(logFilePath)));
			_writer = new StreamWriter(logFilePath, true, new UTF8Encoding(false));
		}

		public string LogFilePath { get; }

		public void WriteTitle(string title)
		{
			_writer.WriteLine(title);
			_writer.WriteLine(new string('=', title?.Length ?? 0));
		}

		public void WriteLine(string text)
		{
			_writer.WriteLine(text);
		}

		public void WriteLineWithDate(string text)
		{
			_writer.WriteLine(DateTime.Now.ToString("G") + " " + text);
		}

		public void WriteLines(int lines)
		{
			for (int i = 0; i < lines; i++)
			{
				_writer.WriteLine();
			}
		}

		public void WriteLine()
		{
			_writer.WriteLine();
		}

		public void WriteNameValuePairs(params string[][] nameValuePairs)
		{
			int width = nameValuePairs.Max(pair => (pair[0] ?? string.Empty).Length);
			foreach (string[] pair in nameValuePairs)
			{
				_writer.WriteLine((pair[0] ?? string.Empty).PadRight(width) + " : " + (pair.Length > 1 ? pair[1] : string.Empty));
			}
		}

		public void Flush()
		{
			_writer.Flush();
		}

		public void Dispose()
		{
			_writer.Dispose();
		}
	}
}
