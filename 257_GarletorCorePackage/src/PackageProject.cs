/*
 * The XML root element of a package project, read and written with XmlSerializer. PackageType and
 * SourceLanguageCode are attributes of the root. GeneralProjectInfo, TermbaseConfiguration and
 * Tasks are single child elements. Each list is a wrapper element named after its property,
 * holding one item element per entry, named by its XmlArrayItem.
 */
namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The project a package holds: its languages, settings, files, users and tasks. A new one has all its lists, empty; its tasks are left to the builder.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PackageProject {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PackageType PackageType { get; set; }
        
        /// <summary>
        /// A null code writes no attribute, and a document without the attribute leaves this null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SourceLanguageCode { get; set; }
        
        /// <summary>
        /// A null reference writes no element, so readers of a package must allow for this and the
        /// next property being null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public GeneralProjectInfo GeneralProjectInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public TermbaseConfiguration TermbaseConfiguration { get; set; }
        
        /// <summary>
        /// Written as a LanguageDirections element with one LanguageDirection child per entry; an
        /// empty list still writes the empty wrapper, while null writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("LanguageDirection")]
        public System.Collections.Generic.List<LanguageDirection> LanguageDirections { get; set; } = new System.Collections.Generic.List<LanguageDirection>();
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SettingsBundle")]
        public System.Collections.Generic.List<SettingsBundle> SettingsBundles { get; set; } = new System.Collections.Generic.List<SettingsBundle>();
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AnalysisBand")]
        public System.Collections.Generic.List<AnalysisBand> AnalysisBands { get; set; } = new System.Collections.Generic.List<AnalysisBand>();
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ManualTaskTemplate")]
        public System.Collections.Generic.List<ManualTaskTemplate> ManualTaskTemplates { get; set; } = new System.Collections.Generic.List<ManualTaskTemplate>();
        
        [System.Xml.Serialization.XmlArrayItemAttribute("User")]
        public System.Collections.Generic.List<User> Users { get; set; } = new System.Collections.Generic.List<User>();
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectFile")]
        public System.Collections.Generic.List<ProjectFile> ProjectFiles { get; set; } = new System.Collections.Generic.List<ProjectFile>();
        
        /// <summary>
        /// Unlike the lists here, the Task elements sit directly inside this Tasks element, because
        /// ProjectTasks.Items uses XmlElement rather than an array wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ProjectTasks Tasks { get; set; }
        
        /// <summary>
        /// Written as a PackageTasks wrapper of TaskRef elements, separate from the Tasks element
        /// above.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("TaskRef")]
        public System.Collections.Generic.List<TaskRef> PackageTasks { get; set; } = new System.Collections.Generic.List<TaskRef>();
    }
}
