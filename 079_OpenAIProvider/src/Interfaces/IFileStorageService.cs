/*
 * Contract for checking, reading and writing typed data at a file path.
 */
namespace OpenAI.Provider.Interfaces
{
    public interface IFileStorageService
    {
        bool Exists(string filePath);
        T Load<T>(string filePath) where T : class;
        void Save<T>(string filePath, T data);
    }
}
