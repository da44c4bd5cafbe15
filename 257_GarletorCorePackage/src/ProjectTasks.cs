namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The tasks of the packaged project.
    /// </summary>
    [System.SerializableAttribute()]
    public class ProjectTasks {
        
        [System.Xml.Serialization.XmlElementAttribute("Task")]
        public System.Collections.Generic.List<Task> Items { get; set; } = new System.Collections.Generic.List<Task>();
    }
}
