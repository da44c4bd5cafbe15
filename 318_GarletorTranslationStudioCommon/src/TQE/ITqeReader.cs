/*
 * Reads the current or previous Tqe lists from a data source.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.TQE
{
    public interface ITqeReader
    {
        IList<Tqe> ReadCurrentTqes(ITqeDataSource tqeStore);

        IList<Tqe> ReadPreviousTqes(ITqeDataSource tqeStore);
    }
}
