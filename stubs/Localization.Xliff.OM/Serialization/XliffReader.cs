// Stand-in for Localization.Xliff.OM.Serialization.XliffReader (XLIFF 2.0 object model): reads an XLIFF 2 document
// into the object model. Values an element does not set itself (translate, canResegment, srcDir, trgDir) are taken
// from its parent; attributes and elements the model does not know are kept and written back by XliffWriter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Localization.Xliff.OM.Core;
using Localization.Xliff.OM.Modules.FormatStyle;
using Localization.Xliff.OM.Modules.SizeRestriction;
using File = Localization.Xliff.OM.Core.File;

namespace Localization.Xliff.OM.Serialization
{
	public class XliffReader
	{
		private static readonly XNamespace Ns = XliffNames.Core;

		public XliffDocument Deserialize(Stream stream)
		{
			using (var reader = XmlReader.Create(stream, Settings()))
			{
				return Read(XDocument.Load(reader, LoadOptions.PreserveWhitespace));
			}
		}

		public XliffDocument Deserialize(TextReader textReader)
		{
			using (var reader = XmlReader.Create(textReader, Settings()))
			{
				return Read(XDocument.Load(reader, LoadOptions.PreserveWhitespace));
			}
		}

		private static XmlReaderSettings Settings()
		{
			return new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, CloseInput = false };
		}

		/// <summary>
		/// Throws FormatException when the root is no XLIFF 2 xliff element or lacks srcLang.
		/// </summary>
		private static XliffDocument Read(XDocument xml)
		{
			var root = xml.Root;
			if (root == null || root.Name != Ns + "xliff")
			{
				throw new FormatException("The document is not an XLIFF 2 document: its root is not <xliff> in namespace " + Ns + ".");
			}
			var attributes = new Attributes(root);
			var document = new XliffDocument
			{
				Version = attributes.Get("version"),
				SourceLanguage = attributes.Get("srcLang"),
				TargetLanguage = attributes.Get("trgLang"),
				Space = XliffNames.ParseSpace(attributes.Get(XliffNames.Space), Preservation.Default)
			};
			if (document.Version == null || !document.Version.StartsWith("2.", StringComparison.Ordinal))
			{
				throw new FormatException("The document is not an XLIFF 2 document: its version is '" + document.Version + "'.");
			}
			if (string.IsNullOrEmpty(document.SourceLanguage))
			{
				throw new FormatException("The XLIFF document names no source language (srcLang).");
			}
			attributes.KeepRest(document);
			foreach (var child in root.Elements())
			{
				if (child.Name == Ns + "file")
				{
					document.Files.Add(ReadFile(child));
				}
				else
				{
					document.ExtensionElements.Add(new XElement(child));
				}
			}
			return document;
		}

		private static File ReadFile(XElement element)
		{
			var attributes = new Attributes(element);
			var file = new File
			{
				Id = attributes.Get("id"),
				Original = attributes.Get("original"),
				Space = XliffNames.ParseSpace(attributes.Get(XliffNames.Space), Preservation.Default)
			};
			file.TranslateValue.Own = XliffNames.ParseYesNo(attributes.Get("translate"));
			file.CanResegmentValue.Own = XliffNames.ParseYesNo(attributes.Get("canResegment"));
			file.SourceDirectionalityValue.Own = XliffNames.ParseDirectionality(attributes.Get("srcDir"));
			file.TargetDirectionalityValue.Own = XliffNames.ParseDirectionality(attributes.Get("trgDir"));
			attributes.KeepRest(file);
			foreach (var child in element.Elements())
			{
				if (child.Name == Ns + "notes")
				{
					ReadNotes(child, file.Notes);
				}
				else if (child.Name == Ns + "group" || child.Name == Ns + "unit")
				{
					file.Containers.Add(ReadContainer(child, file.Translate, file.CanResegment, file.SourceDirectionality, file.TargetDirectionality));
				}
				else
				{
					file.ExtensionElements.Add(new XElement(child));
				}
			}
			return file;
		}

		private static TranslationContainer ReadContainer(XElement element, bool translate, bool canResegment,
			ContentDirectionality sourceDirectionality, ContentDirectionality targetDirectionality)
		{
			bool isGroup = element.Name == Ns + "group";
			TranslationContainer container = isGroup ? new Group() : new Unit();
			var attributes = new Attributes(element);
			container.Id = attributes.Get("id");
			container.Name = attributes.Get("name");
			container.Type = attributes.Get("type");
			container.Space = XliffNames.ParseSpace(attributes.Get(XliffNames.Space), Preservation.Default);
			container.TranslateValue.Own = XliffNames.ParseYesNo(attributes.Get("translate"));
			container.TranslateValue.FromParent = translate;
			container.CanResegmentValue.Own = XliffNames.ParseYesNo(attributes.Get("canResegment"));
			container.CanResegmentValue.FromParent = canResegment;
			container.SourceDirectionalityValue.Own = XliffNames.ParseDirectionality(attributes.Get("srcDir"));
			container.SourceDirectionalityValue.FromParent = sourceDirectionality;
			container.TargetDirectionalityValue.Own = XliffNames.ParseDirectionality(attributes.Get("trgDir"));
			container.TargetDirectionalityValue.FromParent = targetDirectionality;
			attributes.KeepRest(container);
			foreach (var child in element.Elements())
			{
				if (child.Name == Ns + "notes")
				{
					ReadNotes(child, container.Notes);
				}
				else if (isGroup && (child.Name == Ns + "group" || child.Name == Ns + "unit"))
				{
					((Group)container).Containers.Add(ReadContainer(child, container.Translate, container.CanResegment,
						container.SourceDirectionality, container.TargetDirectionality));
				}
				else if (!isGroup && child.Name == Ns + "originalData")
				{
					((Unit)container).OriginalData = ReadOriginalData(child);
				}
				else if (!isGroup && (child.Name == Ns + "segment" || child.Name == Ns + "ignorable"))
				{
					((Unit)container).Resources.Add(ReadResource(child, (Unit)container));
				}
				else
				{
					container.ExtensionElements.Add(new XElement(child));
				}
			}
			return container;
		}

		private static void ReadNotes(XElement element, IList<Note> notes)
		{
			foreach (var child in element.Elements(Ns + "note"))
			{
				var attributes = new Attributes(child);
				var note = new Note(child.Value)
				{
					Id = attributes.Get("id"),
					Category = attributes.Get("category"),
					AppliesTo = attributes.Get("appliesTo") == null ? null
						: XliffNames.ParseEnum(attributes.Get("appliesTo"), TranslationSubject.Source)
				};
				if (int.TryParse(attributes.Get("priority"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int priority))
				{
					note.Priority = priority;
				}
				ReadFormatStyle(attributes, note);
				attributes.KeepRest(note);
				notes.Add(note);
			}
		}

		private static OriginalData ReadOriginalData(XElement element)
		{
			var originalData = new OriginalData();
			foreach (var child in element.Elements(Ns + "data"))
			{
				var attributes = new Attributes(child);
				var data = new Data(attributes.Get("id"))
				{
					Directionality = XliffNames.ParseDirectionality(attributes.Get("dir")) ?? ContentDirectionality.Auto,
					Space = XliffNames.ParseSpace(attributes.Get(XliffNames.Space), Preservation.Preserve)
				};
				attributes.KeepRest(data);
				ReadContent(child, data.Text, true);
				originalData.DataElements.Add(data);
			}
			return originalData;
		}

		private static ContainerResource ReadResource(XElement element, Unit unit)
		{
			var attributes = new Attributes(element);
			ContainerResource resource;
			if (element.Name == Ns + "segment")
			{
				var segment = new Segment(attributes.Get("id"))
				{
					State = XliffNames.ParseEnum(attributes.Get("state"), TranslationState.Initial),
					SubState = attributes.Get("subState")
				};
				segment.CanResegmentValue.Own = XliffNames.ParseYesNo(attributes.Get("canResegment"));
				segment.CanResegmentValue.FromParent = unit.CanResegment;
				resource = segment;
			}
			else
			{
				resource = new Ignorable(attributes.Get("id"));
			}
			attributes.KeepRest(resource);
			resource.Source = null;
			foreach (var child in element.Elements())
			{
				if (child.Name == Ns + "source")
				{
					resource.Source = ReadResourceString(new Source(), child, unit.Translate);
				}
				else if (child.Name == Ns + "target")
				{
					var target = new Target();
					if (uint.TryParse((string)child.Attribute("order"), NumberStyles.None, CultureInfo.InvariantCulture, out uint order))
					{
						target.Order = order;
					}
					resource.Target = ReadResourceString(target, child, unit.Translate);
				}
				else
				{
					resource.ExtensionElements.Add(new XElement(child));
				}
			}
			return resource;
		}

		private static T ReadResourceString<T>(T resourceString, XElement element, bool translate) where T : ResourceString
		{
			var attributes = new Attributes(element);
			resourceString.Language = attributes.Get(XliffNames.Lang);
			resourceString.Space = XliffNames.ParseSpace(attributes.Get(XliffNames.Space), Preservation.Default);
			if (resourceString is Target)
			{
				attributes.Get("order");
			}
			attributes.KeepRest(resourceString);
			ReadContent(element, resourceString.Text, translate);
			return resourceString;
		}

		/// <summary>
		/// Reads text, CDATA sections and inline elements; XML comments and processing instructions are left out.
		/// </summary>
		private static void ReadContent(XElement element, IList<ResourceStringContent> content, bool translate)
		{
			foreach (var node in element.Nodes())
			{
				if (node is XCData cdata)
				{
					content.Add(new CDataTag(cdata.Value));
				}
				else if (node is XText text)
				{
					content.Add(new PlainText(text.Value));
				}
				else if (node is XElement child)
				{
					var inline = ReadInline(child, translate);
					if (inline != null)
					{
						content.Add(inline);
					}
				}
			}
		}

		private static ResourceStringContent ReadInline(XElement element, bool translate)
		{
			if (element.Name.Namespace != Ns)
			{
				return null;
			}
			var attributes = new Attributes(element);
			ResourceStringContent result;
			switch (element.Name.LocalName)
			{
				case "cp":
					result = new CodePoint(int.Parse(attributes.Get("hex"), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
					break;
				case "ph":
					var ph = ReadCode(new StandaloneCode(), attributes);
					ph.DataReference = attributes.Get("dataRef");
					ph.DisplayText = attributes.Get("disp");
					ph.EquivalentText = attributes.Get("equiv");
					ph.SubFlows = attributes.Get("subFlows");
					result = ph;
					break;
				case "pc":
					var pc = ReadCode(new SpanningCode(), attributes);
					pc.CanOverlap = XliffNames.ParseYesNo(attributes.Get("canOverlap")) ?? false;
					pc.Directionality = XliffNames.ParseDirectionality(attributes.Get("dir")) ?? ContentDirectionality.Auto;
					pc.DataReferenceStart = attributes.Get("dataRefStart");
					pc.DataReferenceEnd = attributes.Get("dataRefEnd");
					pc.DisplayTextStart = attributes.Get("dispStart");
					pc.DisplayTextEnd = attributes.Get("dispEnd");
					pc.EquivalentTextStart = attributes.Get("equivStart");
					pc.EquivalentTextEnd = attributes.Get("equivEnd");
					pc.SubFlowsStart = attributes.Get("subFlowsStart");
					pc.SubFlowsEnd = attributes.Get("subFlowsEnd");
					ReadContent(element, pc.Text, translate);
					result = pc;
					break;
				case "sc":
					var sc = ReadCode(new SpanningCodeStart(), attributes);
					sc.CanOverlap = XliffNames.ParseYesNo(attributes.Get("canOverlap")) ?? true;
					sc.Directionality = XliffNames.ParseDirectionality(attributes.Get("dir")) ?? ContentDirectionality.Auto;
					sc.DataReference = attributes.Get("dataRef");
					sc.DisplayText = attributes.Get("disp");
					sc.EquivalentText = attributes.Get("equiv");
					sc.Isolated = XliffNames.ParseYesNo(attributes.Get("isolated")) ?? false;
					sc.SubFlows = attributes.Get("subFlows");
					result = sc;
					break;
				case "ec":
					var ec = ReadCode(new SpanningCodeEnd(), attributes);
					ec.StartReference = attributes.Get("startRef");
					ec.CanOverlap = XliffNames.ParseYesNo(attributes.Get("canOverlap")) ?? true;
					ec.Directionality = XliffNames.ParseDirectionality(attributes.Get("dir")) ?? ContentDirectionality.Auto;
					ec.DataReference = attributes.Get("dataRef");
					ec.DisplayText = attributes.Get("disp");
					ec.EquivalentText = attributes.Get("equiv");
					ec.Isolated = XliffNames.ParseYesNo(attributes.Get("isolated")) ?? false;
					ec.SubFlows = attributes.Get("subFlows");
					result = ec;
					break;
				case "mrk":
					var mrk = new MarkedSpan(attributes.Get("id"));
					ReadMarkedSpan(mrk, mrk.TranslateValue, attributes, translate);
					ReadContent(element, mrk.Text, mrk.Translate);
					result = mrk;
					break;
				case "sm":
					var sm = new MarkedSpanStart(attributes.Get("id"));
					ReadMarkedSpan(sm, sm.TranslateValue, attributes, translate);
					result = sm;
					break;
				case "em":
					result = new MarkedSpanEnd(attributes.Get("startRef"));
					break;
				default:
					return null;
			}
			attributes.KeepRest(result);
			return result;
		}

		private static T ReadCode<T>(T code, Attributes attributes) where T : CodeBase
		{
			code.Id = attributes.Get("id");
			code.CanCopy = XliffNames.ParseYesNo(attributes.Get("canCopy")) ?? true;
			code.CanDelete = XliffNames.ParseYesNo(attributes.Get("canDelete")) ?? true;
			code.CanReorder = XliffNames.ParseCanReorder(attributes.Get("canReorder"));
			code.CopyOf = attributes.Get("copyOf");
			code.Type = XliffNames.ParseCodeType(attributes.Get("type"));
			code.SubType = attributes.Get("subType");
			ReadFormatStyle(attributes, code);
			ReadSizeRestriction(attributes, code);
			return code;
		}

		private static void ReadMarkedSpan(ResourceStringContent span, Inherited<bool> translateValue, Attributes attributes, bool translate)
		{
			translateValue.Own = XliffNames.ParseYesNo(attributes.Get("translate"));
			translateValue.FromParent = translate;
			string type = attributes.Get("type"), reference = attributes.Get("ref"), value = attributes.Get("value");
			if (span is MarkedSpan mrk)
			{
				mrk.Type = type;
				mrk.Reference = reference;
				mrk.Value = value;
			}
			else if (span is MarkedSpanStart sm)
			{
				sm.Type = type;
				sm.Reference = reference;
				sm.Value = value;
			}
			ReadFormatStyle(attributes, (IFormatStyleAttributes)span);
			ReadSizeRestriction(attributes, (ISizeRestrictionAttributes)span);
		}

		private static void ReadFormatStyle(Attributes attributes, IFormatStyleAttributes target)
		{
			var formatStyle = attributes.Get(XliffNames.FormatStyle + "fs");
			if (formatStyle != null && Enum.TryParse(formatStyle, false, out FormatStyleValue value))
			{
				target.FormatStyle = value;
			}
			else if (formatStyle != null)
			{
				attributes.Unuse(XliffNames.FormatStyle + "fs");
			}
			XliffNames.ParseSubFormatStyle(attributes.Get(XliffNames.FormatStyle + "subFs"), target.SubFormatStyle);
		}

		private static void ReadSizeRestriction(Attributes attributes, ISizeRestrictionAttributes target)
		{
			var slr = XliffNames.SizeRestriction;
			if (target.SupportsEquivalentStorage)
			{
				target.EquivalentStorage = attributes.Get(slr + "equivStorage");
			}
			if (target.SupportsSizeInfo)
			{
				target.SizeInfo = attributes.Get(slr + "sizeInfo");
			}
			if (target.SupportsSizeInfoReference)
			{
				target.SizeInfoReference = attributes.Get(slr + "sizeInfoRef");
			}
			if (target.SupportsSizeRestriction)
			{
				target.SizeRestriction = attributes.Get(slr + "sizeRestriction");
			}
			if (target.SupportsStorageRestriction)
			{
				target.StorageRestriction = attributes.Get(slr + "storageRestriction");
			}
		}

		/// <summary>
		/// The attributes of one element: those read are marked, the rest are kept on the model element.
		/// </summary>
		private sealed class Attributes
		{
			private readonly XElement _element;
			private readonly HashSet<XName> _read = new HashSet<XName>();

			public Attributes(XElement element)
			{
				_element = element;
			}

			public string Get(XName name)
			{
				_read.Add(name);
				return (string)_element.Attribute(name);
			}

			public void Unuse(XName name)
			{
				_read.Remove(name);
			}

			public void KeepRest(XliffElement target)
			{
				foreach (var attribute in _element.Attributes())
				{
					bool coreDeclaration = attribute.IsNamespaceDeclaration && attribute.Value == XliffNames.Core.NamespaceName;
					if (!_read.Contains(attribute.Name) && !coreDeclaration)
					{
						target.ExtensionAttributes.Add(new XAttribute(attribute));
					}
				}
			}
		}
	}
}
