using System;
using System.IO;
using System.Xml;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Resolves a document's DTD and external entities from local files only: a reference that
    /// is not a local file, or a file that is missing, reads as empty, so the document itself can
    /// still be read and nothing is fetched from the network.
    /// </summary>
    public class CustomXmlUrlResolver : XmlUrlResolver
    {
        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            if (absoluteUri != null && absoluteUri.IsFile && File.Exists(absoluteUri.LocalPath))
            {
                return base.GetEntity(absoluteUri, role, ofObjectToReturn);
            }
            return new MemoryStream(new byte[0]);
        }
    }
}
