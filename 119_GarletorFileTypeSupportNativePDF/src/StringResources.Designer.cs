using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Native.PDF
{
    /// <summary>
    /// The texts of the PDF file type: its names and description, and the sniffer's message.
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
                    resourceMan = new ResourceManager("Garletor.FileTypeSupport.Native.PDF.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        internal static string PDF_FileTypeName
        {
            get { return ResourceManager.GetString("PDF_FileTypeName", Culture); }
        }

        internal static string PDF_FileTypeDescription
        {
            get { return ResourceManager.GetString("PDF_FileTypeDescription", Culture); }
        }

        internal static string FileTypeNameSingular
        {
            get { return ResourceManager.GetString("FileTypeNameSingular", Culture); }
        }

        internal static string FileTypeNamePlural
        {
            get { return ResourceManager.GetString("FileTypeNamePlural", Culture); }
        }

        internal static string InvalidPDF
        {
            get { return ResourceManager.GetString("InvalidPDF", Culture); }
        }
    }
}
