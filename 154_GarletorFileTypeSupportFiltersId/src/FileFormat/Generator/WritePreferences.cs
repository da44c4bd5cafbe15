/*
 * Rewrites an XML Preferences package by walking it with an XPath navigator. Every node is copied
 * unchanged except FootnoteOption and IndexOptions elements inside idPkg:Preferences. A second
 * cursor, Processor, moves through stored data in step with the navigator. It is pointed at a
 * named context and moved down to read property values. The MoveToParent calls at the end of each
 * rewrite return it to where it started.
 */
using System.IO;
using System.Xml.XPath;

using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Generator
{
	/// <summary>
	/// Purpose of the class is to save the diff in idPkg:Preferences xml into the output file.
	/// </summary>
	internal class WritePreferences : XPathProcessor
	{
		public WritePreferences(CDataProcessor dataProcessor) : base(dataProcessor)
		{
		}

		protected override void MainProcessing(XPathNavigator navigator, TextWriter result)
		{
			// Resets the data cursor before the top-level nodes are visited.
			Processor.MoveToRoot();
			ForEach(navigator, "child::node()", ProcessRoot, result);
		}

		private void ProcessRoot(XPathNavigator navigator, TextWriter result)
		{
			// The Preferences element is opened and closed here so that each child can be routed
			// separately; any other top-level node is copied verbatim.
			if (navigator.Name == "idPkg:Preferences")
			{
				WriteFullTagStart(navigator, result);
				ProcessPreferences(navigator, result);
				WriteFullTagEnd(navigator, result);
				return;
			}

			CopyEntireTag(navigator, result);
		}

		private void ProcessPreferences(XPathNavigator navigator, TextWriter result)
		{
			ForEach(navigator, "child::node()", ProcessOptions, result);
		}

		//Preferences tag contains different options containers like FootnoteOption, IndexOptions,..
		//all of them are copied except FootnoteOption and IndexOptions
		private void ProcessOptions(XPathNavigator navigator, TextWriter result)
		{
			if(navigator.Name == "FootnoteOption")
			{
				FootnoteOption(navigator, result);
				return;
			}
			if(navigator.Name == "IndexOptions")
			{
				IndexOptions(navigator, result);
				return;
			}
			CopyEntireTag(navigator, result);
		}

		private void FootnoteOption(XPathNavigator navigator, TextWriter result)
		{
			if (Processor.GetSettings().Common.DisplayFootnoteOption)
			{
				ProcessFootnoteOption(navigator, result);
			}
			else
			{
				CopyEntireTag(navigator, result);
			}
		}

		private void ProcessFootnoteOption(XPathNavigator navigator, TextWriter result)
		{
			string prefix = GetAttribute(navigator, "Prefix", "");
			string suffix = GetAttribute(navigator, "Suffix", "");
			string separatorText = GetAttribute(navigator, "SeparatorText", "");
			// Rewriting needs a non-empty prefix or suffix and a separator other than the literal
			// compared here; otherwise the element is copied unchanged.
			if ((!string.IsNullOrEmpty(prefix) || !string.IsNullOrEmpty(suffix)) && separatorText != "&#x9;")
			{
				Processor.SetContextAsCurrent("FootnoteOption");
				Processor.RefLstContext("Items");
				Processor.MoveToFirstChild();
				// The start tag is left open so attributes can be written;
				// UpdateFootnoteAttributes leaves the navigator on an attribute, hence the
				// MoveToParent before the tag is ended.
				WriteTagStart(navigator, result);
				UpdateFootnoteAttributes(navigator, result);
				navigator.MoveToParent();
				WriteTagEnd(navigator, result);
				// Only an element with children gets its content copied and an explicit end tag.
				if (navigator.HasChildren)
				{
					ForEach(navigator, "child::node()", CopyEntireTag, result);
					WriteFullTagEnd(navigator, result);
				}
				// Returns the data cursor to where it stood before the context moves above.
				Processor.MoveToParent();
				Processor.MoveToParent();
			}
			else
			{
				//copy in same as it is
				CopyEntireTag(navigator, result);
			}
		}

		private void UpdateFootnoteAttributes(XPathNavigator navigator, TextWriter result)
		{
			if (navigator.MoveToFirstAttribute())
			{
				do
				{
					if (NeedBeUpdated(navigator))
					{
						// Each updated attribute takes the current item's Content and then
						// advances, so with both Prefix and Suffix set, Prefix gets the first item
						// and Suffix the second.
						string propValue = Processor.GetPropertyValue("Content");
						Processor.MoveToNext();
						AddAttribute(navigator.Name, propValue, result);
					}
					else
					{
						CopyAttribute(navigator, result);
					}
				} while (navigator.MoveToNextAttribute());
			}
		}

		//attribute should be updated in case if prefix or suffix is not empty or separator other then tab
		private static bool NeedBeUpdated(XPathNavigator navigator)
		{
			// An empty Prefix or Suffix keeps its value, and SeparatorText is replaced unless it
			// is a tab.
			bool prefixSuffixCheck = (navigator.Name == "Prefix" || navigator.Name == "Suffix") && navigator.Value != string.Empty;
			return (navigator.Name == "SeparatorText" && navigator.Value != "\t") || prefixSuffixCheck;
		}
		
		private void IndexOptions(XPathNavigator navigator, TextWriter result)
		{
			string indexTitle = GetAttribute(navigator, "Title", "");
			if (!string.IsNullOrEmpty(indexTitle))
			{
				Processor.SetContextAsCurrent("IndexOptions");
				string propValue = Processor.GetPropertyValue("IndexTitle");
				Processor.MoveToFirstChild();
				// With an empty stored title, the whole element is copied unchanged.
				if (!string.IsNullOrEmpty(propValue))
				{
					UpdateAttribute("Title", propValue, navigator, result);
					if (navigator.HasChildren)
					{
						ForEach(navigator, "child::node()", CopyEntireTag, result);
						WriteFullTagEnd(navigator, result);
					}
				}
				else
				{
					CopyEntireTag(navigator, result);
				}
				// Balances the MoveToFirstChild above.
				Processor.MoveToParent();
			}
			else
			{
				CopyEntireTag(navigator, result);
			}
		}
	}
}
