/*
 * Reads an organization's projects and configurations as objects made by the package's factory
 * from its XML lists, skipping null entries, and appends new ones by name; its assets come through
 * the base class, which is given the asset block of this same organization XML.
 */
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// An organization of the package: its projects, configurations and the assets it carries
    /// that are not translated.
    /// </summary>
    public class Organization : NonTranslatableAssetsOwner, IOrganization
    {
        private readonly Xml.Organization _xml;

        internal Organization(Package package, Xml.Organization organizationXml)
            : base(package, organizationXml, organizationXml.NonTranslatableAssets)
        {
            _xml = organizationXml;
        }

        public IProject[] Projects
        {
            // Each project is made with this organization as its owner, not only the package.
            get { return _xml.Projects.Where(p => p != null).Select(p => (IProject)this.Package.Factory.CreateProject(this, p)).ToArray(); }
        }

        public IConfiguration[] Configurations
        {
            get { return _xml.Configurations.Where(c => c != null).Select(c => (IConfiguration)this.Package.Factory.CreateConfiguration(this, c)).ToArray(); }
        }

        public IProject AddProject(string projectName)
        {
            // Only the name is set and not checked, so a repeated name adds a second project.
            Xml.Project projectXml = new Xml.Project { Name = projectName };
            _xml.Projects.Add(projectXml);
            return this.Package.Factory.CreateProject(this, projectXml);
        }

        public IConfiguration AddConfiguration(string name)
        {
            Xml.Configuration configurationXml = new Xml.Configuration { Name = name };
            _xml.Configurations.Add(configurationXml);
            return this.Package.Factory.CreateConfiguration(this, configurationXml);
        }
    }
}
