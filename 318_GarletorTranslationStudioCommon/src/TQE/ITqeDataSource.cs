/*
 * Looks up string data by id and chains to a previous source.
 */
namespace Garletor.TranslationStudio.Common.TQE
{
    public interface ITqeDataSource
    {
        string GetData(string id);

        ITqeDataSource GetPrevious();
    }
}
