using ICSharpCode.SharpZipLib.Zip;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Parser;
namespace Garletor.FileTypeSupport.Filters.Idml.Factories
{
    /// <summary>
    /// Creates resource objects for entries of the package and the visitor that writes the output.
    /// </summary>
    public interface IFilterFactory
    {
        /// <summary>
        /// Create an instance of AResource that reprents a resource file contained in the IDML package
        /// </summary>
        /// <remarks>
        /// This factory method needs no additional initialization data
        /// </remarks>
        /// <param name="typeName">
        /// Type name of the resource entry
        /// </param>
        /// <returns>
        /// Null, if there is no corresponding Resource type
        /// </returns>
        AResource CreatePhysicalInstance(string typeName);

        /// <summary>
        /// Create an instance of AResource that reprents a resource file contained in the IDML package
        /// </summary>
        /// <remarks>
        /// This factory method needs the resource processor with an open input ArchiveStream. There fore
        /// that method will call its <see cref="AResource.InitFromEntry"/> method.
        /// </remarks>
        /// <param name="typeName">
        /// Type name of the resource entry
        /// </param>
        /// <param name="resourceProcessor">
        /// Resource access to retrieve resource and open archive streams
        /// </param>
        /// <returns>
        /// Null, if
        /// the type could be created
        /// no matching type was fond
        /// input steam could be opened
        /// resource processor did not found a valid input stream
        /// There are only errors if a matching type was found but the resource could be initalized. There for
        /// best practice would be
        /// <list type="string">
        /// <item>Check for file type and extention</item>
        /// <item>Check if stream could be created</item>
        /// <item>verify stream content and convert to
        /// <list type="char">
        /// <item>A set of xml nodes for Xml based file types</item>
        /// <item>A text array read from a text file</item>
        /// <item>A binary data object</item>
        /// </list>
        /// </item>
        /// <item>Finally verify if the container could be initalized with the given data</item>
        /// </list>
        /// </returns>
        AResource CreatePhysicalInstance(string typeName, CResourceProcessor resourceProcessor);

        /// <summary>
        /// Create an instance that uses the Visitor Pattern to traverse the IDMLFile Document Model
        /// </summary>
        CBuildOutputVisitor CreateBuildOutputVisitor();

        /// <summary>
        /// Returns an object looked up by name. Callers need to cast the result to the type they
        /// expect.
        /// </summary>
        object GetInstanceByName(string name);

    }
}
