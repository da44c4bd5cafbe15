/*
 * Writes a sequence of items to a prefix-named JSON file under a directory.
 */
using System.Collections.Generic;

namespace MideLix.TellMeProvider
{
    public interface IJsonWriter<T>
    {
        void Write(string directoryPath, string filePrefix, IEnumerable<T> data);
    }
}
