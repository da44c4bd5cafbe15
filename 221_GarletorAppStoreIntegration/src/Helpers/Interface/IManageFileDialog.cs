/*
 * ReadFile returns file text, and SaveFile writes a serialized object string.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IManageFileDialog
    {
        string ReadFile();

        void SaveFile(string serializedObject);
    }
}
