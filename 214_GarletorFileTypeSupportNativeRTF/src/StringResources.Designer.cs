using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Native.RTF
{
    /// <summary>
    /// The texts of the rich-text file type: its names and description, and the sniffer's message.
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
                    resourceMan = new ResourceManager("Garletor.FileTypeSupport.Native.RTF.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        internal static string RTF_FileTypeName
        {
            get { return ResourceManager.GetString("RTF_FileTypeName", Culture); }
        }

        internal static string RTF_FileTypeDescription
        {
            get { return ResourceManager.GetString("RTF_FileTypeDescription", Culture); }
        }

        internal static string FileTypeNameSingular
        {
            get { return ResourceManager.GetString("FileTypeNameSingular", Culture); }
        }

        internal static string FileTypeNamePlural
        {
            get { return ResourceManager.GetString("FileTypeNamePlural", Culture); }
        }

        internal static string InvalidRTF
        {
            get { return ResourceManager.GetString("InvalidRTF", Culture); }
        }
    }
}
