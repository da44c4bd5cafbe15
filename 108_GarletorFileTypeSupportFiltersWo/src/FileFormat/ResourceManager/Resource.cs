using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Word.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.ResourceManager
{
    /// <summary> 
    /// Provides methods for manipulating with resources
    /// </summary>
	public class Resource
    {
        /// <summary> 
        /// Assembly
        /// </summary>
        private readonly Assembly asm;

        /// <summary> 
        /// Returns full resource name
        /// </summary>
        /// <param name="resName">resource name</param>
        /// <returns>full resource name</returns>
        private string GetResourceFullName(string resName)
        {
            // Stays null when no resource matches, so callers can throw FilterException.
            string resFullName = null;

            // loop through the resources in the assembly so we don't worry about case-insensitivity
            string[] names = asm.GetManifestResourceNames();
            foreach (string s in names)
            {
                // The leading dot keeps "Registry.xml" from matching "ObjectRegistry.xml".
                // "ObjectRegistry.xml" matches "Some.Namespace.ObjectRegistry.xml" whatever the
                // case. The first match in manifest order wins.
                if (s.EndsWith("." + resName, StringComparison.OrdinalIgnoreCase))
                {
                    resFullName = s;
                    break; // from foreach
                }
            }
            return resFullName;
        }

        /// <summary> 
        /// Constructor with LoadMethod enumeration. Specifies from where the resources will be taken. 
        /// </summary>
        /// <param name="loadMethod">LoadMethod (FromCurrentCode or FromCallingCode)</param>
        public Resource(LoadMethod loadMethod)
        {
            // GetCallingAssembly gives the assembly whose code called this constructor, not this
            // helper's own assembly.
            asm = loadMethod == LoadMethod.FromCurrentCode ? Assembly.GetExecutingAssembly() : Assembly.GetCallingAssembly();
        }

        /// <summary>
        /// Constructor with containedClass parameter. 
        /// Sets the location where the application searches for the resources.
        /// </summary>
        /// <param name="containedClass">class within the dll for which assembly will be searched</param>
        public Resource(Type containedClass)
        {
            // Uses the assembly that defines the given type, whichever assembly makes the call.
            asm = Assembly.GetAssembly(containedClass);
        }

        /// <summary> 
        /// Loads the xml file
        /// </summary>
        /// <param name="xmlFileName">xml file name</param>
        /// <returns>XmlDocument</returns>
        public XmlDocument LoadXml(string xmlFileName)
        {
            string resName = GetResourceFullName(xmlFileName);
            if (resName == null)
            {
                throw (new FilterException("Can not find " + xmlFileName + " resource in container file"));
            }

            Stream xmlStream = asm.GetManifestResourceStream(resName);

            XmlDocument xml = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while the embedded XML is
            // parsed.
            xml.XmlResolver = null;
            if (xmlStream != null)
            {
                xml.Load(xmlStream);
            }
            xmlStream.Close();

            return xml;
        }

        /// <summary> 
        /// Loads the xml file
        /// </summary>
        /// <param name="xmlFileName">xml file name</param>
        /// <returns>resource stream</returns>
        public Stream LoadXslForStream(string xmlFileName)
        {
            // Returns the resource stream still open. The caller owns it and must dispose it.
            string resName = GetResourceFullName(xmlFileName);
            if (resName == null)
            {
                throw (new FilterException("Can not find " + xmlFileName + " resource in container file"));
            }

            Stream xmlStream = asm.GetManifestResourceStream(resName);
            
            return xmlStream;
        }

        /// <summary>
        /// Gets the resource stream
        /// </summary>
        /// <param name="resourceFileName">resource file name</param>
        /// <returns>resource stream</returns>
        public Stream GetResourceStream(string resourceFileName)
        {
            string resName = GetResourceFullName(resourceFileName);
            if (resName == null)
            {
                throw (new FilterException("Can not find " + resourceFileName + " resource in container file"));
            }
            // Returns the stream open, and the caller is responsible for closing it.
            return asm.GetManifestResourceStream(resName);
        }

        /// <summary> 
        /// Extracts the resource and saves it to the file. 
        /// </summary>
        /// <param name="resourceFileName">resource file name</param>
        public void ExtractAndSaveToFile(string resourceFileName)
        {
            // The destination path is the bare resource name, so a relative name resolves against
            // the current working directory.
            ExtractAndSaveToFile(resourceFileName, resourceFileName);
        }

        /// <summary>
        /// Extracts the resource and save it to the file
        /// </summary>
        /// <param name="resourceFileName">
        /// resource file name (resource file name which will be 
        /// saved in the specified destination
        /// </param>
        /// <param name="destinationFileName">destination file name</param>
        public void ExtractAndSaveToFile(string resourceFileName, string destinationFileName)
        {
            string resName = GetResourceFullName(resourceFileName);
            if (resName == null)
            {
                throw (new FilterException("Can not find " + resourceFileName + " resource in container file"));
            }

            Stream xmlStream = asm.GetManifestResourceStream(resName);

            // FileMode.Create overwrites any existing file at the destination.
            FileStream file = new FileStream(destinationFileName, FileMode.Create);
            byte[] buffer = new byte[1024];
            int readSize = 0;

            // Copies in 1024-byte chunks until Read returns 0. The last pass writes zero bytes,
            // which leaves the file unchanged.
            do
            {
                if (xmlStream != null)
                {
                    readSize = xmlStream.Read(buffer, 0, 1024);
                }
                file.Write(buffer, 0, readSize);
            } while (readSize != 0);

            // Closing flushes the buffered bytes to disk.
            file.Close();
        }
    }
}
