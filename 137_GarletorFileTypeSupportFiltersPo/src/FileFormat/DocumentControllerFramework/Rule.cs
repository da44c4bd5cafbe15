namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
	/// <summary>
	/// Maps one file type to the stylesheet used for it; instances are built from the type and xslt
	/// attributes of a rules node.
	/// </summary>
	internal class Rule
	{
		public string FileType { get; set; }
		public string XslFile { get; set; }

		public Rule()
		{
		}

		public Rule(string fileType, string xslFileName)
		{
			FileType = fileType;
			XslFile = xslFileName;
		}
	}
}
