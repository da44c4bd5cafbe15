/*
 * Loads tips content from a file inside a localized folder.
 */
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IRalbeTiaContentProvider
    {
        RalbeTiaContent Load(string localizedFolderLocation, string fileName);
    }
}
