/*
 * Wraps a TextWriter and rewrites every "\n" in text it writes to the configured line break, so
 * Initialize must run before any write. WriteRaw bypasses the conversion, and Dispose flushes and
 * releases the writer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer
{
	internal sealed class WriterService : IDisposable
    {
        private TextWriter _targetWriter;
        private string _lineBreakType;

        public void Initialize(TextWriter targetWriter, string lineBreakType)
        {
            _targetWriter = targetWriter;
            _lineBreakType = lineBreakType;
        }

        public void Write(string text)
        {
            _targetWriter.Write(text.Replace("\n", _lineBreakType));
        }

        public void Write(IEnumerable<string> lines)
        {
            foreach (var line in lines)
            {
				_targetWriter.Write(line.Replace("\n", _lineBreakType));
			}
        }

        public void WriteRaw(string text)
        {
            _targetWriter.Write(text);
        }

        public void WriteLine()
        {
            _targetWriter.Write(_lineBreakType);
        }

        public void Dispose()
        {
            _targetWriter?.Flush();
            _targetWriter?.Dispose();
            // Nulling the writer makes a second Dispose a no-op.
            _targetWriter = null;
        }
    }
}
