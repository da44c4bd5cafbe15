// Stand-in for Localization.Xliff.OM.Serialization.XliffWriter (XLIFF 2.0 object model): writes a document of the
// object model as XLIFF 2. Attributes left at their defaults are not written; what the reader kept unknown is written
// back where it was. Structural elements are indented; content is written exactly.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Localization.Xliff.OM.Core;
using Localization.Xliff.OM.Modules.FormatStyle;
using Localization.Xliff.OM.Modules.SizeRestriction;
using File = Localization.Xliff.OM.Core.File;

namespace Localization.Xliff.OM.Serialization
{
	public class XliffWriter
	{
		private static readonly XNamespace Ns = XliffNames.Core;

		/// <summary>
		/// Writes UTF-8 without a byte-order mark; the TextWriter overload writes in the writer's encoding.
		/// </summary>
		public void Serialize(Stream stream, XliffDocument document)
		{
			using (var writer = XmlWriter.Create(stream, Settings(new UTF8Encoding(false))))
			{
				Build(document).Save(writer);
			}
		}

		public void Serialize(TextWriter textWriter, XliffDocument document)
		{
			using (var writer = XmlWriter.Create(textWriter, Settings(textWriter.Encoding)))
			{
				Build(document).Save(writer);
			}
		}

		private static XmlWriterSettings Settings(Encoding encoding)
		{
			return new XmlWriterSettings
			{
				Encoding = encoding,
				Indent = false,
				NewLineHandling = NewLineHandling.Entitize,
				CloseOutput = false
			};
		}

		private static XDocument Build(XliffDocument document)
		{
			var root = new XElement(Ns + "xliff",
				new XAttribute("xmlns", Ns.NamespaceName),
				new XAttribute("version", document.Version ?? "2.0"),
				Attribute("srcLang", document.SourceLanguage),
				Attribute("trgLang", document.TargetLanguage),
				document.Space == Preservation.Preserve ? new XAttribute(XliffNames.Space, "preserve") : null,
				document.ExtensionAttributes.Where(a => a.Name.LocalName != "xmlns" || a.Name.Namespace != XNamespace.None).Select(Copy));
			AddChildren(root, document.ExtensionElements.Select(Copy).Concat(document.Files.Select(BuildFile)), 0);
			DeclareModulePrefix(root, "fs", XliffNames.FormatStyle);
			DeclareModulePrefix(root, "slr", XliffNames.SizeRestriction);
			return new XDocument(new XDeclaration("1.0", "utf-8", null), new XText("\n"), root, new XText("\n"));
		}

		private static XElement BuildFile(File file)
		{
			var element = new XElement(Ns + "file",
				Attribute("id", file.Id),
				YesNo("canResegment", file.CanResegmentValue.Own),
				Attribute("original", file.Original),
				YesNo("translate", file.TranslateValue.Own),
				Direction("srcDir", file.SourceDirectionalityValue.Own),
				Direction("trgDir", file.TargetDirectionalityValue.Own),
				file.Space == Preservation.Preserve ? new XAttribute(XliffNames.Space, "preserve") : null,
				file.ExtensionAttributes.Select(Copy));
			AddChildren(element, Structure(file.ExtensionElements, file.Notes, 1).Concat(file.Containers.Select(c => BuildContainer(c, 2))), 1);
			return element;
		}

		private static XElement BuildContainer(TranslationContainer container, int depth)
		{
			var unit = container as Unit;
			var element = new XElement(Ns + (unit != null ? "unit" : "group"),
				Attribute("id", container.Id),
				Attribute("name", container.Name),
				YesNo("canResegment", container.CanResegmentValue.Own),
				YesNo("translate", container.TranslateValue.Own),
				Direction("srcDir", container.SourceDirectionalityValue.Own),
				Direction("trgDir", container.TargetDirectionalityValue.Own),
				Attribute("type", container.Type),
				container.Space == Preservation.Preserve ? new XAttribute(XliffNames.Space, "preserve") : null,
				container.ExtensionAttributes.Select(Copy));
			var children = Structure(container.ExtensionElements, container.Notes, depth);
			if (unit != null)
			{
				if (unit.OriginalData != null && unit.OriginalData.DataElements.Count > 0)
				{
					var originalData = new XElement(Ns + "originalData", unit.OriginalData.ExtensionAttributes.Select(Copy));
					AddChildren(originalData, unit.OriginalData.DataElements.Select(BuildData), depth + 1);
					children = children.Concat(new[] { originalData });
				}
				children = children.Concat(unit.Resources.Select(r => BuildResource(r, depth + 1)));
			}
			else
			{
				children = children.Concat(((Group)container).Containers.Select(c => BuildContainer(c, depth + 1)));
			}
			AddChildren(element, children, depth);
			return element;
		}

		/// <summary>
		/// The extension elements, then the notes: the order XLIFF 2 gives them in files, groups and units.
		/// </summary>
		private static IEnumerable<XElement> Structure(IEnumerable<XElement> extensionElements, IList<Note> notes, int depth)
		{
			var children = extensionElements.Select(Copy).ToList();
			if (notes.Count > 0)
			{
				var notesElement = new XElement(Ns + "notes");
				AddChildren(notesElement, notes.Select(BuildNote), depth + 1);
				children.Add(notesElement);
			}
			return children;
		}

		private static XElement BuildNote(Note note)
		{
			return new XElement(Ns + "note",
				Attribute("id", note.Id),
				Attribute("appliesTo", note.AppliesTo.HasValue ? XliffNames.Spell(note.AppliesTo.Value) : null),
				Attribute("category", note.Category),
				note.Priority != 1 ? new XAttribute("priority", note.Priority.ToString(CultureInfo.InvariantCulture)) : null,
				FormatStyle(note),
				note.ExtensionAttributes.Select(Copy),
				note.Text);
		}

		private static XElement BuildData(Data data)
		{
			return new XElement(Ns + "data",
				Attribute("id", data.Id),
				data.Directionality != ContentDirectionality.Auto ? new XAttribute("dir", XliffNames.Spell(data.Directionality)) : null,
				data.Space == Preservation.Default ? new XAttribute(XliffNames.Space, "default") : null,
				data.ExtensionAttributes.Select(Copy),
				Content(data.Text));
		}

		private static XElement BuildResource(ContainerResource resource, int depth)
		{
			var segment = resource as Segment;
			var element = new XElement(Ns + (segment != null ? "segment" : "ignorable"), Attribute("id", resource.Id));
			if (segment != null)
			{
				element.Add(YesNo("canResegment", segment.CanResegmentValue.Own));
				if (segment.State != TranslationState.Initial || segment.SubState != null)
				{
					element.Add(new XAttribute("state", XliffNames.Spell(segment.State)));
				}
				element.Add(Attribute("subState", segment.SubState));
			}
			element.Add(resource.ExtensionAttributes.Select(Copy));
			var children = new List<XElement>();
			if (resource.Source != null)
			{
				children.Add(BuildResourceString("source", resource.Source));
			}
			if (resource.Target != null)
			{
				var target = BuildResourceString("target", resource.Target);
				if (resource.Target.Order.HasValue)
				{
					target.Add(new XAttribute("order", resource.Target.Order.Value.ToString(CultureInfo.InvariantCulture)));
				}
				children.Add(target);
			}
			children.AddRange(resource.ExtensionElements.Select(Copy));
			AddChildren(element, children, depth);
			return element;
		}

		private static XElement BuildResourceString(string name, ResourceString resourceString)
		{
			return new XElement(Ns + name,
				Attribute(XliffNames.Lang, resourceString.Language),
				resourceString.Space == Preservation.Preserve ? new XAttribute(XliffNames.Space, "preserve") : null,
				resourceString.ExtensionAttributes.Select(Copy),
				Content(resourceString.Text));
		}

		private static IEnumerable<XNode> Content(IEnumerable<ResourceStringContent> content)
		{
			foreach (var item in content)
			{
				switch (item)
				{
					case PlainText text:
						if (!string.IsNullOrEmpty(text.Text))
						{
							yield return new XText(text.Text);
						}
						break;
					case CDataTag cdata:
						yield return new XCData(cdata.Text ?? string.Empty);
						break;
					case CodePoint codePoint:
						yield return Inline(item, "cp", new XAttribute("hex", codePoint.Code.ToString("X4", CultureInfo.InvariantCulture)));
						break;
					case StandaloneCode ph:
						yield return Inline(item, "ph", Code(ph),
							Attribute("dataRef", ph.DataReference), Attribute("disp", ph.DisplayText),
							Attribute("equiv", ph.EquivalentText), Attribute("subFlows", ph.SubFlows),
							FormatStyle(ph), SizeRestriction(ph));
						break;
					case SpanningCode pc:
						yield return Inline(item, "pc", Code(pc),
							pc.CanOverlap ? new XAttribute("canOverlap", "yes") : null,
							InlineDirection(pc.Directionality),
							Attribute("dataRefStart", pc.DataReferenceStart), Attribute("dataRefEnd", pc.DataReferenceEnd),
							Attribute("dispStart", pc.DisplayTextStart), Attribute("dispEnd", pc.DisplayTextEnd),
							Attribute("equivStart", pc.EquivalentTextStart), Attribute("equivEnd", pc.EquivalentTextEnd),
							Attribute("subFlowsStart", pc.SubFlowsStart), Attribute("subFlowsEnd", pc.SubFlowsEnd),
							FormatStyle(pc), SizeRestriction(pc), Content(pc.Text).ToList());
						break;
					case SpanningCodeStart sc:
						yield return Inline(item, "sc", Code(sc),
							sc.CanOverlap ? null : new XAttribute("canOverlap", "no"),
							InlineDirection(sc.Directionality),
							Attribute("dataRef", sc.DataReference), Attribute("disp", sc.DisplayText),
							Attribute("equiv", sc.EquivalentText),
							sc.Isolated ? new XAttribute("isolated", "yes") : null,
							Attribute("subFlows", sc.SubFlows),
							FormatStyle(sc), SizeRestriction(sc));
						break;
					case SpanningCodeEnd ec:
						yield return Inline(item, "ec", Attribute("startRef", ec.StartReference), Code(ec),
							ec.CanOverlap ? null : new XAttribute("canOverlap", "no"),
							InlineDirection(ec.Directionality),
							Attribute("dataRef", ec.DataReference), Attribute("disp", ec.DisplayText),
							Attribute("equiv", ec.EquivalentText),
							ec.Isolated ? new XAttribute("isolated", "yes") : null,
							Attribute("subFlows", ec.SubFlows),
							FormatStyle(ec), SizeRestriction(ec));
						break;
					case MarkedSpan mrk:
						yield return Inline(item, "mrk", Attribute("id", mrk.Id), YesNo("translate", mrk.TranslateValue.Own),
							Attribute("type", mrk.Type), Attribute("ref", mrk.Reference), Attribute("value", mrk.Value),
							FormatStyle(mrk), SizeRestriction(mrk), Content(mrk.Text).ToList());
						break;
					case MarkedSpanStart sm:
						yield return Inline(item, "sm", Attribute("id", sm.Id), YesNo("translate", sm.TranslateValue.Own),
							Attribute("type", sm.Type), Attribute("ref", sm.Reference), Attribute("value", sm.Value),
							FormatStyle(sm), SizeRestriction(sm));
						break;
					case MarkedSpanEnd em:
						yield return Inline(item, "em", Attribute("startRef", em.StartReference));
						break;
				}
			}
		}

		/// <summary>
		/// The inline element with its own attributes and content, and the unknown attributes the reader kept.
		/// </summary>
		private static XElement Inline(ResourceStringContent item, string name, params object[] content)
		{
			var element = new XElement(Ns + name, content);
			element.Add(item.ExtensionAttributes.Select(Copy).Where(a => element.Attribute(a.Name) == null).ToList());
			return element;
		}

		private static IEnumerable<XAttribute> Code(CodeBase code)
		{
			if (code.Id != null)
			{
				yield return new XAttribute("id", code.Id);
			}
			if (!code.CanCopy)
			{
				yield return new XAttribute("canCopy", "no");
			}
			if (!code.CanDelete)
			{
				yield return new XAttribute("canDelete", "no");
			}
			if (code.CanReorder != CanReorderValue.Yes)
			{
				yield return new XAttribute("canReorder", XliffNames.Spell(code.CanReorder));
			}
			if (code.CopyOf != null)
			{
				yield return new XAttribute("copyOf", code.CopyOf);
			}
			if (code.Type.HasValue)
			{
				yield return new XAttribute("type", XliffNames.Spell(code.Type.Value));
			}
			if (code.SubType != null)
			{
				yield return new XAttribute("subType", code.SubType);
			}
		}

		private static IEnumerable<XAttribute> FormatStyle(IFormatStyleAttributes element)
		{
			if (element.FormatStyle.HasValue)
			{
				yield return new XAttribute(XliffNames.FormatStyle + "fs", element.FormatStyle.Value.ToString());
			}
			var subFormatStyle = XliffNames.SpellSubFormatStyle(element.SubFormatStyle);
			if (subFormatStyle != null)
			{
				yield return new XAttribute(XliffNames.FormatStyle + "subFs", subFormatStyle);
			}
		}

		private static IEnumerable<XAttribute> SizeRestriction(ISizeRestrictionAttributes element)
		{
			var slr = XliffNames.SizeRestriction;
			if (element.SupportsStorageRestriction && element.StorageRestriction != null)
			{
				yield return new XAttribute(slr + "storageRestriction", element.StorageRestriction);
			}
			if (element.SupportsSizeRestriction && element.SizeRestriction != null)
			{
				yield return new XAttribute(slr + "sizeRestriction", element.SizeRestriction);
			}
			if (element.SupportsEquivalentStorage && element.EquivalentStorage != null)
			{
				yield return new XAttribute(slr + "equivStorage", element.EquivalentStorage);
			}
			if (element.SupportsSizeInfo && element.SizeInfo != null)
			{
				yield return new XAttribute(slr + "sizeInfo", element.SizeInfo);
			}
			if (element.SupportsSizeInfoReference && element.SizeInfoReference != null)
			{
				yield return new XAttribute(slr + "sizeInfoRef", element.SizeInfoReference);
			}
		}

		private static XAttribute Attribute(XName name, string value) => value == null ? null : new XAttribute(name, value);

		private static XAttribute YesNo(string name, bool? value) => value.HasValue ? new XAttribute(name, XliffNames.YesNo(value.Value)) : null;

		/// <summary>
		/// srcDir or trgDir, when the element sets it itself.
		/// </summary>
		private static XAttribute Direction(string name, ContentDirectionality? own) =>
			own.HasValue ? new XAttribute(name, XliffNames.Spell(own.Value)) : null;

		/// <summary>
		/// dir of an inline code, when not left at Auto.
		/// </summary>
		private static XAttribute InlineDirection(ContentDirectionality value) =>
			value != ContentDirectionality.Auto ? new XAttribute("dir", XliffNames.Spell(value)) : null;

		private static XAttribute Copy(XAttribute attribute) => new XAttribute(attribute);

		private static XElement Copy(XElement element) => new XElement(element);

		/// <summary>
		/// Puts each child on its own line, indented one step more than <paramref name="depth"/>.
		/// </summary>
		private static void AddChildren(XElement parent, IEnumerable<XElement> children, int depth)
		{
			bool any = false;
			foreach (var child in children)
			{
				parent.Add(new XText("\n" + new string(' ', 2 * (depth + 1))), child);
				any = true;
			}
			if (any)
			{
				parent.Add(new XText("\n" + new string(' ', 2 * depth)));
			}
		}

		/// <summary>
		/// Declares a module's usual prefix on the root when the document uses the module and does not declare it.
		/// </summary>
		private static void DeclareModulePrefix(XElement root, string prefix, XNamespace ns)
		{
			bool used = root.DescendantsAndSelf().Attributes().Any(a => a.Name.Namespace == ns);
			bool declared = root.Attributes().Any(a => a.IsNamespaceDeclaration && a.Value == ns.NamespaceName);
			if (used && !declared && root.Attribute(XNamespace.Xmlns + prefix) == null)
			{
				root.Add(new XAttribute(XNamespace.Xmlns + prefix, ns.NamespaceName));
			}
		}
	}
}
