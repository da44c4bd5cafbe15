/*
 * Turns the file at a path into HTML for the given tip.
 */
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IMarkDownToHtmlConverter
    {
        string GetHtml(string path, Tip tipInfo);
    }

}
