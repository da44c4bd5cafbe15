/*
 * Holds the shared string key constant "entryXml" under the name ENTRY_XML_KEY.
 */
using System;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit
{
	public class Constants
	{
		public const String ENTRY_XML_KEY = "entryXml";
	}
}
