/*
 * One replacement pair, serialized as an "Entry" element with "src" and "trg" attributes.
 */
using System;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.AutoCorrect.Configuration.Model
{
	[Serializable]
	[XmlType("Entry")]
	public class AutoCorrectEntry
	{
		[XmlAttribute("src")]
		public string Source { get; set; }

		[XmlAttribute("trg")]
		public string Target { get; set; }
	}
}
