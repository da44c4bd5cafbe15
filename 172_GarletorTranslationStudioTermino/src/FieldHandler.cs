/*
 * Builds, displays and queries an XML description of which terminology fields a hit list shows.
 * CollectAllFields turns each provider's field definitions into a Fields/Termbase tree. Each
 * termbase holds its entry fields plus a Source and a Target Index, and each Index holds index
 * fields and a Term group of term fields. XmlToTree and TreeToXml move that structure into and out
 * of a checkbox TreeView, and RestoreStatus copies saved selections onto a fresh tree. The
 * Get*LevelFields methods filter a search hit's field values through XPath lookups of selected
 * nodes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology
{
	internal static class FieldHandler
	{
		private static readonly Color FieldColor = Color.Black;
		private static readonly Color NodeColor = Color.Silver;

		/// <summary>
		/// Entry-level fields start unselected. Index and term fields start selected exactly when
		/// their definition sets ShowInUI. An empty provider sequence yields just an empty Fields
		/// root.
		/// </summary>
		public static XmlDocument CollectAllFields(IEnumerable<ITerminologyProvider> termbases)
		{
			var doc = new XmlDocument();
			var root = doc.CreateElement("Fields");
			doc.AppendChild(root);

			foreach (var termbase in termbases)
			{
				var termBaseNode = MakeNode(doc, "Termbase", termbase.Name, false);
				root.AppendChild(termBaseNode);

				var termBaseFields = termbase.Definition.Fields.Where(f => f.Level == FieldLevel.Entry).ToList();
				foreach (var field in termBaseFields)
				{
					var fieldNode = MakeNode(doc, "TermbaseField", field.Label, false);
					termBaseNode.AppendChild(fieldNode);
				}

				// Both indexes get the same field lists. Only their name attribute, the Source or
				// Target label, tells them apart, and the index and term XPath lookups select on
				// that label.
				AddIndexFields(StringResources.Source, termbase, termBaseNode, doc);
				AddIndexFields(StringResources.Target, termbase, termBaseNode, doc);
			}

			return doc;
		}

		private static void AddIndexFields(string label, ITerminologyProvider termbase, XmlNode termBaseNode, XmlDocument fields)
		{
			var indexNode = MakeNode(fields, "Index", label, false);
			termBaseNode.AppendChild(indexNode);

			var termFields = termbase.Definition.Fields.Where(f => f.Level == FieldLevel.Index).ToList();
			foreach (var field in termFields)
			{
				var fieldNode = MakeNode(fields, "IndexField", field.Label, field.ShowInUI);
				indexNode.AppendChild(fieldNode);
			}

			// The Term group is always named "Term" and is added even when no term-level fields
			// exist.
			var termNode = MakeNode(fields, "Term", "Term", false);
			indexNode.AppendChild(termNode);

			var termFieldFields = termbase.Definition.Fields.Where(f => f.Level == FieldLevel.Term).ToList();
			foreach (var field in termFieldFields)
			{
				var fieldNode = MakeNode(fields, "TermField", field.Label, field.ShowInUI);
				termNode.AppendChild(fieldNode);
			}
		}

		/// <summary>
		/// Expects the layout written by CollectAllFields or TreeToXml: the document's first child
		/// is the Fields root, with at most three levels below each termbase. Only childless nodes
		/// read the Selected attribute, so each of those must carry it.
		/// </summary>
		public static void XmlToTree(XmlDocument doc, TreeView fieldTree)
		{
			fieldTree.ForeColor = NodeColor;

			// Skip the root node - fields
			foreach (XmlNode termbaseNode in doc.FirstChild.ChildNodes)
			{
				var termbase = new TreeNode(termbaseNode.Attributes["name"].Value);
				fieldTree.Nodes.Add(termbase);

				foreach (XmlNode childNode in termbaseNode.ChildNodes)
				{
					var child = new TreeNode(childNode.Attributes["name"].Value);
					termbase.Nodes.Add(child);

					if (childNode.ChildNodes.Count == 0)
					{
						child.Checked = @"true" == childNode.Attributes["Selected"].Value;
						child.ForeColor = FieldColor;
					}
					else
					{
						foreach (XmlNode childsNode in childNode.ChildNodes)
						{
							var child2 = new TreeNode(childsNode.Attributes["name"].Value);
							child.Nodes.Add(child2);

							if (childsNode.ChildNodes.Count == 0)
							{
								child2.Checked = @"true" == childsNode.Attributes["Selected"].Value;
								child2.ForeColor = FieldColor;
							}
							else
							{
								foreach (XmlNode childssNode in childsNode.ChildNodes)
								{
									var child3 = new TreeNode(childssNode.Attributes["name"].Value)
									{
										Checked = @"true" == childssNode.Attributes["Selected"].Value,
										ForeColor = FieldColor
									};
									child2.Nodes.Add(child3);
								}
							}
						}
					}
				}
			}

			fieldTree.ExpandAll();
		}

		/// <summary>
		/// Rebuilds the XML from tree shape alone. Childless nodes become fields whose Selected
		/// comes from their checkbox; nodes with children become Index or Term groups, always
		/// written unselected. The document passed in must not already have a root element, because
		/// a Fields element is appended to it.
		/// </summary>
		public static void TreeToXml(XmlDocument doc, TreeView fieldTree)
		{
			var root = doc.AppendChild(doc.CreateElement("Fields"));

			foreach (TreeNode termbaseNode in fieldTree.Nodes)
			{
				var termbase = MakeNode(doc, "Termbase", termbaseNode.Text, false);

				foreach (TreeNode childNode in termbaseNode.Nodes)
				{
					// is it a standard field?
					if (childNode.Nodes.Count == 0)
					{
						var child = MakeNode(doc, "TermbaseField", childNode.Text, childNode.Checked);
						termbase.AppendChild(child);
					}
					else
					{
						var child = MakeNode(doc, "Index", childNode.Text, false);

						foreach (TreeNode childsNode in childNode.Nodes)
						{
							// is it a standard field-type?
							if (childsNode.Nodes.Count == 0)
							{
								var child2 = MakeNode(doc, "IndexField", childsNode.Text, childsNode.Checked);
								child.AppendChild(child2);
							}
							else
							{
								// The group name is fixed to "Term" whatever the node's text says,
								// matching the path that UseTermLevelField queries.
								var child2 = MakeNode(doc, "Term", "Term", false);

								foreach (TreeNode childssNode in childsNode.Nodes)
								{
									var child3 = MakeNode(doc, "TermField", childssNode.Text, childssNode.Checked);
									child2.AppendChild(child3);
								}

								child.AppendChild(child2);
							}
						}

						termbase.AppendChild(child);
					}
				}

				root.AppendChild(termbase);
			}
		}

		/// <summary>
		/// Target is a Termbase element. Its TermbaseField children, and every field under its
		/// Index and Term groups, get Selected rewritten from the permissions document, so a name
		/// missing from the permissions ends up "false".
		/// </summary>
		public static void RestoreStatus(XmlDocument permissions, string termbaseName, XmlNode target)
		{
			foreach (XmlNode node in target.ChildNodes)
			{
				if ("TermbaseField" == node.Name)
				{
					node.Attributes["Selected"].Value = UseEntryLevelField(permissions, termbaseName, node.Attributes["name"].Value)
						? "true"
						: "false";
				}
				else
				{
					RestoreIndexStatus(permissions, termbaseName, node);
				}
			}
		}

		/// <summary>
		/// Children other than IndexField are passed on as the Term group; the index name keys both
		/// lookups.
		/// </summary>
		private static void RestoreIndexStatus(XmlDocument permissions, string termbaseName, XmlNode target)
		{
			string indexName = target.Attributes["name"].Value;

			foreach (XmlNode node in target.ChildNodes)
			{
				// is this a standard field
				if ("IndexField" == node.Name)
				{
					node.Attributes["Selected"].Value = UseIndexLevelField(permissions, termbaseName, indexName, node.Attributes["name"].Value)
						? "true"
						: "false";
				}
				else
				{
					RestoreTermStatus(permissions, termbaseName, indexName, node);
				}
			}
		}

		private static void RestoreTermStatus(XmlDocument permissions, string termbaseName, string indexName, XmlNode target)
		{
			foreach (XmlNode node in target.ChildNodes)
			{
				node.Attributes["Selected"].Value = UseTermLevelField(permissions, termbaseName, indexName, node.Attributes["name"].Value)
					? "true"
					: "false";
			}
		}

		/// <summary>
		/// Returns the entry's selected field values in the entry's field order. Compact gives bare
		/// values; otherwise each is a "Name: Value" string.
		/// </summary>
		public static List<string> GetEntryLevelFields(XmlDocument permissions, Search.TermHit hit, bool compact)
		{
			var fieldValues = new List<string>();
			
			foreach (var field in hit.Entry.Fields)
			{
				if (UseEntryLevelField(permissions, hit.Termbase.Name, field.Name))
				{
					if (compact)
					{
						fieldValues.Add(field.Value);
					}
					else
					{
						fieldValues.Add(field.Name + @": " + field.Value);
					}
				}
			}

			return fieldValues;
		}

		private static bool UseEntryLevelField(XmlDocument permissions, string termbaseName, string fieldName)
		{
			// For termbase "TB" and field "Note" this gives
			// /Fields/Termbase[@name="TB"]/TermbaseField[@name="Note" and @Selected="true"]. A
			// null permissions document yields false.
			var xpath = "/Fields/Termbase[@name=\"" + SecurityElement.Escape(termbaseName) +
						"\"]/TermbaseField[@name=\"" + SecurityElement.Escape(fieldName) + "\" and @Selected=\"true\"]";

			var field = permissions?.SelectSingleNode(xpath);
			return field != null;
		}

		/// <summary>
		/// sourceTargetSpecifier must be the Source or Target label used as the Index name. The
		/// entry language itself is matched on index.Name.
		/// </summary>
		public static List<string> GetIndexLevelFields(XmlDocument permissions, Search.TermHit hit, ILanguage index, bool compact, string sourceTargetSpecifier)
		{
			var fieldValues = new List<string>();
			EntryLanguage requiredLang = null;
			// Any exception while scanning the entry's languages is swallowed, leaving
			// requiredLang null, so an empty list is returned.
			try
			{
				foreach (var lang in hit.Entry.Languages)
				{
					if (lang.Name == index.Name)
					{
						requiredLang = lang;
						break;
					}
				}
			}
			catch
			{
			}

			if (requiredLang != null)
			{
				foreach (var field in requiredLang.Fields)
				{
					if (UseIndexLevelField(permissions, hit.Termbase.Name, sourceTargetSpecifier, field.Name))
					{
						if (compact)
						{
							fieldValues.Add(field.Value);
						}
						else
						{
							fieldValues.Add(field.Name + @": " + field.Value);
						}
					}
				}
			}

			return fieldValues;
		}

		private static bool UseIndexLevelField(XmlDocument permissions, string termbaseName, string sourceTargetSpecifier, string fieldName)
		{
			var xpath = "/Fields/Termbase[@name=\"" + SecurityElement.Escape(termbaseName) +
						"\"]/Index[@name=\"" + SecurityElement.Escape(sourceTargetSpecifier) +
						"\"]/IndexField[@name=\"" + SecurityElement.Escape(fieldName) + "\" and @Selected=\"true\"]";

			var field = permissions?.SelectSingleNode(xpath);
			return field != null;
		}

		public static List<string> GetTermLevelFields(XmlDocument permissions, Search.TermHit hit, ILanguage index, bool isSource, string termName, bool compact)
		{
			string sourceTargetSpecifier;
			if (isSource)
			{
				sourceTargetSpecifier = StringResources.Source;
			}
			else
			{
				sourceTargetSpecifier = StringResources.Target;
			}

			var fieldValues = new List<string>();

			foreach (var lang in hit.Entry.Languages)
			{
				if (lang.Name == index.Name)
				{
					// Only the first language with the matching name that contains termName is
					// used. Every term in it with that exact value contributes its selected
					// fields, then the loop stops. A matching language without the term lets the
					// search go on.
					if (lang.Terms.Any(t => t.Value == termName))
					{
						foreach (var term in lang.Terms)
						{
							if (term.Value == termName)
							{
								foreach (var field in term.Fields)
								{
									if (UseTermLevelField(permissions, hit.Termbase.Name, sourceTargetSpecifier, field.Name))
									{
										if (compact)
										{
											fieldValues.Add(field.Value);
										}
										else
										{
											fieldValues.Add(field.Name + @": " + field.Value);
										}
									}
								}
							}
						}

						break;
					}
				}
			}

			return fieldValues;
		}

		private static bool UseTermLevelField(XmlDocument permissions, string termbaseName, string indexName, string fieldName)
		{
			var xpath = "/Fields/Termbase[@name=\"" + SecurityElement.Escape(termbaseName) +
						"\"]/Index[@name=\"" + SecurityElement.Escape(indexName) +
						"\"]/Term/TermField[@name=\"" + SecurityElement.Escape(fieldName) + "\" and @Selected=\"true\"]";

			var field = permissions?.SelectSingleNode(xpath);
			return field != null;
		}

		/// <summary>
		/// Selected is always written as lowercase "true" or "false", the exact text the XPath
		/// lookups and XmlToTree compare against.
		/// </summary>
		private static XmlNode MakeNode(XmlDocument doc, string name, string label, bool selected)
		{
			var node = doc.CreateElement(name);

			var attr = doc.CreateAttribute("name");
			attr.Value = label;
			node.Attributes.Append(attr);

			attr = doc.CreateAttribute("Selected");
			attr.Value = selected ? "true" : "false";
			node.Attributes.Append(attr);

			return node;
		}
	}
}
