using System;
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer
{
    /// <summary>
    /// Writes one XML part of the target package, as UTF-8 without a byte-order mark.
    /// </summary>
    internal class NativeWriter : IDisposable
    {
        private readonly StreamWriter writer;

        public NativeWriter(string filePath)
        {
            FilePath = filePath;
            writer = new StreamWriter(filePath, false, new UTF8Encoding(false));
        }

        public string FilePath { get; }

        public void WriteString(string text)
        {
            writer.Write(text);
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
