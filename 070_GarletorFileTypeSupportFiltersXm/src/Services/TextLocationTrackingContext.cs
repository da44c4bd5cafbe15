namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	/// <summary>
	/// The text the node writer writes for the nodes it writes itself (the declaration, processing
	/// instructions, the DOCTYPE), so that the writer's position can follow.
	/// </summary>
	public class TextLocationTrackingContext
	{
		public string XmlDeclarationText { get; set; } = string.Empty;

		public string GetProcessingInstructionMock(string name, string text)
		{
			return string.IsNullOrEmpty(text) ? "<?" + name + "?>" : "<?" + name + " " + text + "?>";
		}

		public string GetDoctypeMock(string name, string pubid, string sysid, string subset)
		{
			var doctype = "<!DOCTYPE " + name;
			if (!string.IsNullOrEmpty(pubid))
			{
				doctype += " PUBLIC \"" + pubid + "\" \"" + sysid + "\"";
			}
			else if (!string.IsNullOrEmpty(sysid))
			{
				doctype += " SYSTEM \"" + sysid + "\"";
			}
			if (!string.IsNullOrEmpty(subset))
			{
				doctype += " [" + subset + "]";
			}
			return doctype + ">";
		}
	}
}
