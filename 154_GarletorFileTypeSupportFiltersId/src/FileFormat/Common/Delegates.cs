/*
 * Delegates that write an object to a TextWriter, optionally with extra arguments, and a
 * no-argument action.
 */
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    public delegate void WriterActionWithParams<T>(T obj, TextWriter result, params object[] parameters);
    public delegate void WriterAction<T>(T obj, TextWriter result);
    public delegate void SimpleAction();
}
