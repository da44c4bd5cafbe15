// Stand-in for Aspose.Diagram's FileFormatUtil: tells a Visio file's format from its content. A Visio
// package is told by the content type of its main part, a compound file is taken for a binary drawing (.vsd)
// and an XML file whose root is VisioDocument for a Visio XML drawing (.vdx); anything else is Unknown.
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;

namespace Aspose.Diagram
{
    public static class FileFormatUtil
    {
        public static FileFormatInfo DetectFileFormat(string fileName)
        {
            var content = File.ReadAllBytes(fileName);
            if (content.Length >= 4 && content[0] == 0xD0 && content[1] == 0xCF && content[2] == 0x11 && content[3] == 0xE0)
            {
                return new FileFormatInfo(FileFormatType.Vsd);
            }
            if (content.Length >= 2 && content[0] == 'P' && content[1] == 'K')
            {
                return new FileFormatInfo(PackageFormat(content));
            }
            var head = Encoding.UTF8.GetString(content, 0, System.Math.Min(content.Length, 4096));
            return new FileFormatInfo(head.Contains("<VisioDocument") ? FileFormatType.Vdx : FileFormatType.Unknown);
        }

        private static FileFormatType PackageFormat(byte[] content)
        {
            using (var zip = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
            {
                var entry = zip.GetEntry("[Content_Types].xml");
                if (entry == null)
                {
                    return FileFormatType.Unknown;
                }
                XDocument types;
                using (var stream = entry.Open())
                {
                    types = XDocument.Load(stream);
                }
                foreach (var element in types.Root.Elements())
                {
                    var type = (string)element.Attribute("ContentType") ?? string.Empty;
                    switch (type)
                    {
                        case "application/vnd.ms-visio.drawing.main+xml":
                            return FileFormatType.Vsdx;
                        case "application/vnd.ms-visio.drawing.macroEnabled.main+xml":
                            return FileFormatType.Vsdm;
                        case "application/vnd.ms-visio.stencil.main+xml":
                            return FileFormatType.Vssx;
                        case "application/vnd.ms-visio.stencil.macroEnabled.main+xml":
                            return FileFormatType.Vssm;
                        case "application/vnd.ms-visio.template.main+xml":
                            return FileFormatType.Vstx;
                        case "application/vnd.ms-visio.template.macroEnabled.main+xml":
                            return FileFormatType.Vstm;
                    }
                }
                return FileFormatType.Unknown;
            }
        }
    }
}
