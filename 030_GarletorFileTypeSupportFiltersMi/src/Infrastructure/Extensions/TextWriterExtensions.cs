/*
 * Writes each argument to the writer in order with no separator, so WriteMultiple(w, "a", "b")
 * writes "ab".
 */
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class TextWriterExtensions
    {
        public static void WriteMultiple(this TextWriter textWriter, params string[] arguments)
        {
            foreach (var arg in arguments)
            {
                textWriter.Write(arg);
            }
        }
    }
}
