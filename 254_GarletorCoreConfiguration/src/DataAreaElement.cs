/*
 * Configuration element that locates a data area by a "file" attribute and an optional "resource"
 * attribute, and opens it as a read-only stream. When both attributes are non-empty, the area is a
 * manifest resource: resource is the name of the assembly to load and file is the resource name
 * inside it. Otherwise file is a path on disk. Callers use IsResource or IsExternal to choose
 * between CreateResourceStream and CreateFileStream. The serialization overrides only call the
 * base implementation.
 */
namespace Garletor.Core.Configuration
{
   using System.Configuration;
   using System.Globalization;
   using System.Xml;
   using System.IO;
   using System.Reflection;

   // <summary>
   // A data area held either in a file or as a resource inside an assembly.
   // </summary>
   public sealed class DataAreaElement : ConfigurationElement
   {

      public DataAreaElement()
      {
         Resource = null;
         PathToFile = null;
      }

      public DataAreaElement(string file)
         : this()
      {
         PathToFile = file;
      }

      public DataAreaElement(string file, string resource)
         : this()
      {
         PathToFile = file;
         Resource = resource;
      }

      [ConfigurationProperty ("file", DefaultValue = "", IsRequired = true, IsKey = true) ]
      public string PathToFile
      {
         get
         {
            return (string)base["file"];
         }

         set
         {
            base["file"] = value;
         }
      }

      [ConfigurationProperty ("resource", DefaultValue = "", IsRequired = false) ]
      public string Resource
      {
         get
         {
            return (string)base["resource"];
         }

         set
         {
            base["resource"] = value;
         }
      }

      public bool IsResource
      {
         get
         {
            // Both values must be present and non-empty. For example, file "areas.xml" with
            // resource "" gives false, so the element is treated as a file on disk.
            if((PathToFile == null) || (Resource == null))
            {
               return false;
            }

            if((PathToFile.Length == 0) || (Resource.Length == 0))
            {
               return false;
            }

            return true;
         }
      }

      public bool IsExternal
      {
         get
         {
            // Any element missing either value, including one left at both empty defaults, counts
            // as external.
            return !IsResource;
         }
      }

      public Stream CreateResourceStream()
      {
         // Only null is rejected here; empty strings pass through to Assembly.Load.
         if(Resource == null)
         {
            throw new System.InvalidOperationException("No resource has been specified, resource cannot be null.");
         }

         if(PathToFile == null)
         {
            throw new System.InvalidOperationException("No file has been specified, file cannot be null.");
         }

         // Resource is used as an assembly name for Assembly.Load, not as a path.
         Assembly foo = Assembly.Load(Resource);
         if(foo == null)
         {
            throw new System.InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to load {0}", Resource));
         }
         // PathToFile names the manifest resource. The result is null if the assembly has no
         // resource by that name, and the caller owns any stream returned.
         return foo.GetManifestResourceStream(PathToFile);
      }

      public Stream CreateFileStream()
      {
         if(PathToFile == null)
         {
            throw new System.InvalidOperationException("No file has been specified, file cannot be null.");
         }

         // Checking first produces a FileNotFoundException that carries the configured path.
         if(!File.Exists(PathToFile))
         {
            throw new FileNotFoundException("File containing object to Deserialize does not exist", PathToFile);
         }
         // Opened read-only. The caller must dispose the stream.
         return new FileStream(PathToFile, FileMode.Open, FileAccess.Read);
      }

      protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
      {
         base.DeserializeElement(reader, serializeCollectionKey);
      }

      protected override bool SerializeElement(XmlWriter writer, bool serializeCollectionKey)
      {
         return base.SerializeElement(writer, serializeCollectionKey);
      }

      protected override bool IsModified()
      {
         return base.IsModified();
      }

   }
}
