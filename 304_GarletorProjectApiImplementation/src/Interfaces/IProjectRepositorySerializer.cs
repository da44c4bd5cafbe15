using System.IO;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    /// <summary>
    /// Reads and writes the XML of a project file for a project repository.
    /// </summary>
    public interface IProjectRepositorySerializer
    {
        Xml.Project Deserialize(Stream stream);

        void Serialize(Stream stream, Xml.Project project);
    }
}
