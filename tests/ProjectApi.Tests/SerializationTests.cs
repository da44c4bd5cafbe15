/*
 * Writes a project with one file, a template and the provider's project list through the project
 * API. Each of these files is then read back with its own XML serializer, checking the Guid, the
 * file name and the target language. Finally the project model is serialized to a string and read
 * again from bytes to check the round trip.
 */
using System.IO;
using System.Linq;
using Garletor.ProjectApi.Implementation.XmlSerialization;
using Xunit;
using XmlModel = Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The serializers the program registers for the project file, the template file and the list of projects read
    /// what the project API writes, and write what it reads.
    /// </summary>
    public class SerializationTests
    {
        [Fact]
        public void TheProjectTemplateAndListFilesAreReadAndWrittenByTheirSerializers()
        {
            using (var api = new ProjectApi())
            {
                var provider = api.Open();
                var project = provider.CreateNewProject(api.ProjectFile("Serialized"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                project.AddTranslatableFile(api.WriteFile("intro.txt", "Hello"), "");
                project.Save();
                // The template only has to exist on disk for the type check below.
                provider.CreateNewProjectTemplate("Serialized", null, Path.Combine(api.Folder, "Serialized.sdltpl"));
                provider.Save();

                XmlModel.Project xml;
                using (var stream = File.OpenRead(project.ProjectFilePath))
                    xml = (XmlModel.Project)new XmlProjectSerializer().Deserialize(stream);
                Assert.Equal(project.Guid, xml.Guid);
                Assert.Equal("intro.txt", xml.ProjectFiles.Single().Name);
                Assert.Equal("de-DE", xml.LanguageDirections.Single().TargetLanguageCode);

                using (var stream = File.OpenRead(Path.Combine(api.Folder, "Serialized.sdltpl")))
                    Assert.IsType<XmlModel.ProjectTemplate>(new XmlProjectTemplateSerializer().Deserialize(stream));

                XmlModel.ProjectServer list;
                // The provider writes its list of projects as projects.xml in the helper's data
                // folder.
                using (var stream = File.OpenRead(Path.Combine(api.DataFolder, "projects.xml")))
                    list = (XmlModel.ProjectServer)new XmlProjectServerSerializer().Deserialize(stream);
                Assert.Equal(project.Guid, list.Projects.Single().Guid);

                var copy = new StringWriter();
                new XmlProjectSerializer().Serialize(copy, xml);
                // The string is turned into UTF-16 little-endian bytes behind their byte order
                // mark. The stream therefore carries the same encoding the StringWriter text was
                // written in.
                using (var stream = new MemoryStream(System.Text.Encoding.Unicode.GetPreamble().Concat(System.Text.Encoding.Unicode.GetBytes(copy.ToString())).ToArray()))
                    Assert.Equal(project.Guid, ((XmlModel.Project)new XmlProjectSerializer().Deserialize(stream)).Guid);
            }
        }
    }
}
