// Stand-in for Localization.Xliff.OM.XliffElement (XLIFF 2.0 object model): the base of every element of a document.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Localization.Xliff.OM
{
	public abstract class XliffElement
	{
		/// <summary>
		/// Attributes the model does not know (other modules, extensions, namespace declarations), written back as read.
		/// </summary>
		internal List<XAttribute> ExtensionAttributes { get; } = new List<XAttribute>();

		/// <summary>
		/// Child elements the model does not know (other modules, extensions, a file's skeleton), written back as read,
		/// before the element's notes.
		/// </summary>
		internal List<XElement> ExtensionElements { get; } = new List<XElement>();
	}
}
