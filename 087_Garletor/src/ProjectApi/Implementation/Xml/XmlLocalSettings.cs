namespace Garletor.ProjectApi.Implementation.Xml
{
	using System.Xml.Serialization;
	
	
	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	public partial class Termbase: GenericItem
	{	
		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public TermbaseServer TermbaseServer { get; set; }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name { get; set; }
	}

	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	public partial class FileTypeInformation: GenericItem
	{	
		[System.Xml.Serialization.XmlElementAttribute(Order = 0)]
		public string Content { get; set; }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FilterName { get; set; }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public FilterType FilterType { get; set; }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FileTypeName { get; set; }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FileExtensions { get; set; }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FileName { get; set; }
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PhysicalPath { get; set; }
	}

	[System.Serializable]
	[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.ComponentModel.DesignerCategory("code")]
	public partial class Workflow: GenericItem
	{		
		[System.Xml.Serialization.XmlArrayAttribute(Order=0)]
		[System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
		public System.Collections.Generic.List<FileStatus> FileStatuses { get; set; } = new System.Collections.Generic.List<FileStatus>();
		
		[System.Xml.Serialization.XmlArrayAttribute(Order=1)]
		[System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
		public System.Collections.Generic.List<AutomaticTaskTemplate> AutomaticTaskTemplates { get; set; } = new System.Collections.Generic.List<AutomaticTaskTemplate>();
		
		[System.Xml.Serialization.XmlArrayAttribute(Order=2)]
		[System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
		public System.Collections.Generic.List<ComplexTaskTemplate> ComplexTaskTemplates { get; set; } = new System.Collections.Generic.List<ComplexTaskTemplate>();
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.Guid InitialTaskTemplateGuid { get; set; } = System.Guid.Empty;
	}
}
