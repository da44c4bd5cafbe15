/*
 * Declares lookups of resources by key, in up to three forms. The assembly is named by a type or
 * given as an Assembly, or it is left to the service when only the key is given.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// Reads the strings, shortcuts and pictures of an assembly's resources (StringResources and
    /// ImageResources) in the user interface language.
    /// </summary>
    public interface IResourceService : IService
    {
        CultureInfo UILanguage { get; set; }

        string GetString(Type t, string key);

        string GetString(string key);

        string GetString(Assembly assembly, string key);

        /// <summary>
        /// Shortcut is the Windows Forms menu shortcut type; GetKeys returns a Keys value with its
        /// modifier flags instead.
        /// </summary>
        Shortcut GetShortcut(Type t, string key);

        Shortcut GetShortcut(string key);

        Keys GetKeys(Assembly assembly, string key);

        Keys GetKeys(Type t, string key);

        Keys GetKeys(string key);

        Image GetImage(Type t, string key);

        Image GetImage(string key);

        Icon GetIcon(Type t, string key);

        Icon GetIcon(Assembly assembly, string key);

        Icon GetIcon(string key);

        Bitmap GetBitmap(Type t, string key);

        Bitmap GetBitmap(string key);

        /// <summary>
        /// An ImageListStreamer is the value an ImageList's ImageStream property takes.
        /// </summary>
        ImageListStreamer GetImageList(Type t, string key);

        ImageListStreamer GetImageList(string key);
    }
}
