using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
    /// <summary>
    /// The texts of the PowerPoint 97-2003 file type: its names and description, and the sniffer's message.
    /// </summary>
    internal class StringResources
    {
        private static ResourceManager resourceMan;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Garletor.FileTypeSupport.Filters.Ppt.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        internal static string Microsoft_PowerPoint_97_2003
        {
            get { return ResourceManager.GetString("Microsoft_PowerPoint_97_2003", Culture); }
        }

        internal static string FileTypeNameSingular
        {
            get { return ResourceManager.GetString("FileTypeNameSingular", Culture); }
        }

        internal static string FileTypeNamePlural
        {
            get { return ResourceManager.GetString("FileTypeNamePlural", Culture); }
        }

        internal static string FileTypeDescription
        {
            get { return ResourceManager.GetString("FileTypeDescription", Culture); }
        }

        internal static string SnifferError
        {
            get { return ResourceManager.GetString("SnifferError", Culture); }
        }
    }
}
