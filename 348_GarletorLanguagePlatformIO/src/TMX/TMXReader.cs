/*
 * Turns a TMX document into events one call at a time, over a forward-only XmlReader. The first
 * Read runs ReadStart, which checks the root and version, gathers the header's attributes and
 * field declarations into the start event, and stops at the first node inside body. Later calls
 * pull each tu out as an XElement. ReadUnit picks its source and target variants by the settings'
 * context, ReadSegment turns their seg content into text and tags, and the tu's attributes and
 * props fill in the rest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.IO.TMX
{
	/// <summary>
	/// Reads a TMX document (1.1 to 1.4b) as a stream of events: a <see cref="TMXStartOfInputEvent"/> with
	/// the header, a <see cref="TUEvent"/> for each unit that has variants in both languages of the
	/// settings' context, then an <see cref="EndOfInputEvent"/>; after that <see cref="Read"/> returns null.
	/// Units of other language directions are passed over. Faults in the document raise a
	/// <see cref="LanguagePlatformException"/> with the TMX error codes (XmlError for XML that is not well formed).
	/// </summary>
	public class TMXReader : IDisposable
	{
		/// <summary>
		/// Matches any run of white space; Cleanup collapses each run to one space.
		/// </summary>
		private static readonly Regex WhiteSpace = new Regex(@"\s+");

		private readonly TMXReaderSettings _settings;
		private readonly TextReader _input;
		private readonly XmlReader _reader;
		private TMXStartOfInputEvent _header;
		/// <summary>
		/// _started: the start event has been returned; _ended: the reader is past the body or the
		/// input ran out; _finished: the end event or an XML failure has been returned, after which
		/// Read gives null.
		/// </summary>
		private bool _started;
		private bool _ended;
		private bool _finished;

		public TMXReader(TextReader reader, TMXReaderSettings settings)
		{
			if (reader == null)
				throw new ArgumentNullException(nameof(reader));
			_settings = settings ?? throw new ArgumentNullException(nameof(settings));
			_input = reader;
			// DTDs are ignored and nothing external is resolved, and comments and processing
			// instructions never reach the loops. With CloseInput false the TextReader is left for
			// Dispose to close.
			_reader = XmlReader.Create(reader, new XmlReaderSettings
			{
				DtdProcessing = DtdProcessing.Ignore,
				XmlResolver = null,
				IgnoreComments = true,
				IgnoreProcessingInstructions = true,
				CloseInput = false
			});
		}

		/// <summary>
		/// Reads a .tmx file, or a gzip-compressed one (.gz), in the encoding its declaration names.
		/// </summary>
		public TMXReader(string fileName, TMXReaderSettings settings)
			: this(OpenFile(fileName), settings)
		{
		}

		private static TextReader OpenFile(string fileName)
		{
			// A name ending in .gz, in any letter case, is decompressed as it is read; the
			// StreamReader looks for a byte order mark.
			Stream stream = File.OpenRead(fileName);
			if (fileName.EndsWith(".gz", StringComparison.OrdinalIgnoreCase))
				stream = new GZipStream(stream, CompressionMode.Decompress);
			return new StreamReader(stream, true);
		}

		/// <summary>
		/// The header, once the start event has been read.
		/// </summary>
		public TMXStartOfInputEvent Header => _header;

		/// <summary>
		/// The next event, or null after the end of the input.
		/// </summary>
		public Event Read()
		{
			if (_finished)
				return null;
			try
			{
				return ReadEvent();
			}
			catch (XmlException ex)
			{
				// The flag is set before rethrowing, so later reads return null instead of
				// touching the broken reader. Only XmlException is wrapped; a
				// LanguagePlatformException from the content passes straight through and leaves
				// _finished unset.
				_finished = true;
				throw new LanguagePlatformException(ErrorCode.XmlError, ex.Message);
			}
		}

		private Event ReadEvent()
		{
			if (!_started)
				return ReadStart();

			while (!_ended)
			{
				if (_reader.NodeType == XmlNodeType.Element && _reader.LocalName == "tu")
				{
					// ReadFrom consumes the whole tu and leaves the reader on the node after it,
					// so the loop goes on without calling Read; a unit in another direction (null)
					// is passed over this way.
					XElement tu = (XElement)XNode.ReadFrom(_reader);
					TranslationUnit unit = ReadUnit(tu);
					if (unit != null)
						return new TUEvent(unit);
					continue;
				}
				// The closing body tag ends the units; other nodes, such as white space between
				// units, are stepped over one at a time.
				if (_reader.NodeType == XmlNodeType.EndElement && _reader.LocalName == "body")
					_ended = true;
				else if (!_reader.Read())
					_ended = true;
			}
			_finished = true;
			return new EndOfInputEvent();
		}

		/// <summary>
		/// Checks the root and its version, reads the header and stops at the first element of the body.
		/// </summary>
		private Event ReadStart()
		{
			// Set before the checks, so after one of them throws, the next Read goes on to
			// ReadEvent instead of checking again.
			_started = true;
			// MoveToContent skips the declaration and white space; anything but a tmx root is
			// refused, naming what was found.
			if (_reader.MoveToContent() != XmlNodeType.Element || _reader.LocalName != "tmx")
				throw new LanguagePlatformException(ErrorCode.TMXUnexpectedInputData, _reader.LocalName);
			string version = _reader.GetAttribute("version");
			if (version == null)
				throw new LanguagePlatformException(ErrorCode.TMXMissingVersion);
			// The version is trimmed and then compared exactly with KnownVersions, so "1.4 "
			// passes but "1.40" does not.
			if (!TMXFormat.KnownVersions.Contains(version.Trim()))
				throw new LanguagePlatformException(ErrorCode.TMXUnknownVersion, version);

			_header = new TMXStartOfInputEvent { Version = version.Trim() };
			_reader.Read();
			while (!_reader.EOF)
			{
				if (_reader.NodeType == XmlNodeType.Element && _reader.LocalName == "header")
				{
					ReadHeader((XElement)XNode.ReadFrom(_reader));
					continue;
				}
				if (_reader.NodeType == XmlNodeType.Element && _reader.LocalName == "body")
				{
					// An empty body element has no end tag for ReadEvent to find, so the end is
					// marked here.
					if (_reader.IsEmptyElement)
						_ended = true;
					_reader.Read();
					break;
				}
				if (_reader.NodeType == XmlNodeType.Element)
					throw new LanguagePlatformException(ErrorCode.TMXUnexpectedInputData, _reader.LocalName);
				_reader.Read();
			}
			// EOF here means no body was found, so the end event follows the start event directly.
			if (_reader.EOF)
				_ended = true;
			return _header;
		}

		private void ReadHeader(XElement header)
		{
			_header.SourceLanguage = (string)header.Attribute("srclang");
			_header.CreationTool = (string)header.Attribute("creationtool");
			_header.CreationToolVersion = (string)header.Attribute("creationtoolversion");
			_header.CreationUser = (string)header.Attribute("creationid");
			// A creation date that is missing or not in the compact UTC form leaves the event's
			// date unset.
			DateTime? created = TMXFormat.ParseDate((string)header.Attribute("creationdate"));
			if (created.HasValue)
				_header.CreationDate = created.Value;

			// Only props whose type ends in a known :TYPE and whose name is valid declare fields.
			// For example, two props typed x-Client:T, T a picklist type, with values A and B,
			// give one field Client with items A and B.
			foreach (XElement prop in header.Elements("prop"))
			{
				string propType = (string)prop.Attribute("type");
				if (string.IsNullOrEmpty(propType))
					continue;
				FieldValueType? type;
				string name = TMXFormat.ParseFieldPropType(propType, out type);
				if (type == null || !Field.IsValidName(name))
					continue;
				// A field declared more than once keeps its first type; later props only add
				// picklist items.
				Field field = _header.Fields.Lookup(name) ?? _header.Fields.Add(Field.Create(name, type.Value));
				PicklistField picklist = field as PicklistField;
				// An empty value declares the field without an item, and an item is never added
				// twice.
				if (picklist != null && prop.Value.Length > 0 && picklist.Picklist.Lookup(prop.Value) == null)
					picklist.Picklist.Add(prop.Value);
			}
		}

		private class Variant
		{
			public CultureInfo Culture;
			public XElement Seg;
		}

		/// <summary>
		/// The unit in the context's direction, or null where it has no variant for one of the context's languages.
		/// </summary>
		private TranslationUnit ReadUnit(XElement tu)
		{
			List<Variant> variants = new List<Variant>();
			foreach (XElement tuv in tu.Elements("tuv"))
			{
				string lang = (string)tuv.Attribute(XNamespace.Xml + "lang") ?? (string)tuv.Attribute("lang");
				XElement seg = tuv.Element("seg");
				// A tuv without a seg fails even if its language would be skipped, because this
				// check comes before the culture lookup.
				if (seg == null)
					throw new LanguagePlatformException(ErrorCode.TMXNoSegmentOpen, lang);
				CultureInfo culture = TMXFormat.GetCulture(lang);
				// A missing or unknown language either drops the variant or fails the whole read,
				// depending on SkipUnknownLanguages.
				if (culture == null)
				{
					if (_settings.SkipUnknownLanguages)
						continue;
					throw new LanguagePlatformException(ErrorCode.UndefinedOrInvalidLanguage, lang);
				}
				variants.Add(new Variant { Culture = culture, Seg = seg });
			}

			TUStreamContext context = _settings.Context;
			// The source is chosen first and is left out of the target's choice, so two variants
			// of one culture can still fill both sides. Only the source choice gets the header's
			// declared language.
			Variant source = Pick(variants, context.SourceCulture, null, DeclaredSource());
			Variant target = source == null ? null : Pick(variants, context.TargetCulture, source, null);
			// A missing side is an error only when that side should come from the stream; a fixed
			// language the unit lacks just skips the unit. For example, en-US to de-DE with
			// variants en-US and fr-FR gives null, while an "any" target with a single variant
			// throws.
			if (source == null || target == null)
			{
				bool sideGivenByStream = source == null ? IsAny(context.SourceCulture) : IsAny(context.TargetCulture);
				if (sideGivenByStream)
					throw new LanguagePlatformException(ErrorCode.TMXCannotDetermineLanguageDirection);
				return null;
			}

			// Units start as TMX format, TM origin and Translated; props read below may replace
			// the origin and confirmation level.
			TranslationUnit unit = new TranslationUnit(ReadSegment(source), ReadSegment(target))
			{
				Format = TranslationUnitFormat.TMX,
				Origin = TranslationUnitOrigin.TM,
				ConfirmationLevel = ConfirmationLevel.Translated
			};
			ReadSystemFields(tu, unit.SystemFields);
			foreach (XElement prop in tu.Elements("prop"))
				ReadProp(prop, unit);
			return unit;
		}

		private static bool IsAny(CultureInfo culture)
		{
			// The invariant culture has an empty name, so it counts as "any", and so does null.
			return culture == null || string.IsNullOrEmpty(culture.Name);
		}

		private CultureInfo DeclaredSource()
		{
			string lang = _header?.SourceLanguage;
			// "*all*" names no single language, so it gives no declared source, as does a missing
			// or unknown srclang.
			return lang == null || lang == TMXFormat.AllLanguages ? null : TMXFormat.GetCulture(lang);
		}

		/// <summary>
		/// The variant for a culture: its own first, then (resolving neutral cultures) one of its language.
		/// For "any" culture: the one the stream declares as source, else the first not taken.
		/// </summary>
		private Variant Pick(List<Variant> variants, CultureInfo culture, Variant taken, CultureInfo declared)
		{
			IEnumerable<Variant> free = variants.Where(v => v != taken);
			if (IsAny(culture))
			{
				// With no declared culture, an "any" side takes the first free variant in document
				// order.
				if (declared == null)
					return free.FirstOrDefault();
				culture = declared;
				// The declared culture exactly, then one AreCompatible accepts, then the first
				// free variant, so an "any" source never fails while a variant is left.
				return free.FirstOrDefault(v => v.Culture.Equals(culture)) ?? free.FirstOrDefault(v => v.Culture.AreCompatible(culture)) ?? free.FirstOrDefault();
			}
			Variant exact = free.FirstOrDefault(v => v.Culture.Equals(culture));
			if (exact != null || !_settings.ResolveNeutralCultures)
				return exact;
			return free.FirstOrDefault(v => v.Culture.AreCompatible(culture));
		}

		private static void ReadSystemFields(XElement tu, SystemFields fields)
		{
			DateTime? d = TMXFormat.ParseDate((string)tu.Attribute("creationdate"));
			if (d.HasValue)
				fields.CreationDate = d.Value;
			fields.CreationUser = (string)tu.Attribute("creationid");
			d = TMXFormat.ParseDate((string)tu.Attribute("changedate"));
			// A missing or unparseable change date falls back to the creation date, and a missing
			// changeid to the creation id. An unparsed creationdate leaves the field as it was.
			fields.ChangeDate = d ?? fields.CreationDate;
			fields.ChangeUser = (string)tu.Attribute("changeid") ?? fields.CreationUser;
			d = TMXFormat.ParseDate((string)tu.Attribute("lastusagedate"));
			if (d.HasValue)
				fields.UseDate = d.Value;
			int count;
			if (int.TryParse((string)tu.Attribute("usagecount"), NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
				fields.UseCount = count;
		}

		private void ReadProp(XElement prop, TranslationUnit unit)
		{
			string propType = (string)prop.Attribute("type");
			string value = prop.Value;
			if (string.IsNullOrEmpty(propType))
				return;
			// The six reserved prop types, matched case-sensitively, are handled here and never
			// become field values; a confirmation level or origin that is not an enum name is
			// ignored.
			switch (propType)
			{
				case TMXFormat.ConfirmationLevelProp:
					ConfirmationLevel level;
					if (Enum.TryParse(value, true, out level))
						unit.ConfirmationLevel = level;
					return;
				case TMXFormat.OriginProp:
					TranslationUnitOrigin origin;
					if (Enum.TryParse(value, true, out origin))
						unit.Origin = origin;
					return;
				case TMXFormat.LastUsedByProp:
					unit.SystemFields.UseUser = value;
					return;
				case TMXFormat.ContextProp:
					string[] hashes = value.Split(',');
					long context1, context2;
					// Exactly two comma-separated integers are needed: "12, -7" gives
					// TuContext(12, -7), while "12" or "12,7,3" is dropped.
					if (hashes.Length == 2 && long.TryParse(hashes[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out context1)
						&& long.TryParse(hashes[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out context2))
						unit.AddContext(new TuContext(context1, context2));
					return;
				case TMXFormat.IdContextProp:
					unit.AddIdContext(value);
					return;
				case TMXFormat.StructureContextProp:
					// Each structure context prop is appended to the unit's array in document
					// order.
					unit.StructureContexts = (unit.StructureContexts ?? new string[0]).Concat(new[] { value }).ToArray();
					return;
			}

			FieldValueType? type;
			string name = TMXFormat.ParseFieldPropType(propType, out type);
			if (!Field.IsValidName(name))
				return;
			FieldValue fieldValue = unit.FieldValues.Lookup(name);
			if (fieldValue == null)
			{
				Field declared = _header?.Fields.Lookup(name);
				// The type comes from the prop's :TYPE suffix, else from the header declaration,
				// else SingleString; e.g. x-Note with no header field Note makes a SingleString
				// field.
				FieldValueType valueType = type ?? declared?.ValueType ?? FieldValueType.SingleString;
				fieldValue = Field.Create(name, valueType).CreateValue();
				unit.FieldValues.Add(fieldValue);
			}
			// The field is removed when it holds nothing yet or is a date or integer field; other
			// fields keep the values they already had.
			try
			{
				fieldValue.Add(value);
			}
			catch (FormatException)
			{
				// A value that does not parse as its field's type (a date, a number) is left out.
				if (fieldValue.GetValueString() == null || fieldValue.ValueType == FieldValueType.DateTime || fieldValue.ValueType == FieldValueType.Integer)
					unit.FieldValues.Remove(name);
			}
		}

		private Segment ReadSegment(Variant variant)
		{
			List<SegmentElement> elements = new List<SegmentElement>();
			// New anchors start above the largest i of any bpt or ept in the seg, nested ones
			// included, so they never clash with given ones: i values 1 and 3 make the next anchor
			// 4, and no bpt or ept makes it 1.
			int nextAnchor = variant.Seg.Descendants().Where(e => e.Name.LocalName == "bpt" || e.Name.LocalName == "ept")
				.Select(e => ParseInt((string)e.Attribute("i")) ?? 0).DefaultIfEmpty(0).Max() + 1;
			// Start tags still waiting for their ept, by anchor; any left after the content become
			// unmatched starts.
			Dictionary<int, Tag> open = new Dictionary<int, Tag>();
			ReadContent(variant.Seg, elements, open, ref nextAnchor);
			foreach (Tag unclosed in open.Values)
				unclosed.Type = TagType.UnmatchedStart;

			// Plain text keeps the text and turns placeholders and locked content into their text
			// equivalent; every other tag is dropped.
			if (_settings.PlainText)
				elements = elements.Select(e => e is Tag t ? (t.Type == TagType.TextPlaceholder || t.Type == TagType.LockedContent ? new Text(t.TextEquivalent) : null) : e)
					.Where(e => e != null).ToList();
			if (_settings.CleanupMode != ImportSettings.ImportTUProcessingMode.ProcessRawTUOnly)
				Cleanup(elements);

			Segment segment = new Segment(variant.Culture);
			segment.AddRange(elements);
			return segment;
		}

		private void ReadContent(XElement parent, List<SegmentElement> elements, Dictionary<int, Tag> open, ref int nextAnchor)
		{
			foreach (XNode node in parent.Nodes())
			{
				XText text = node as XText;
				if (text != null)
				{
					elements.Add(new Text(text.Value));
					continue;
				}
				XElement e = node as XElement;
				if (e == null)
					continue;
				int? x = ParseInt((string)e.Attribute("x"));
				string type = (string)e.Attribute("type");
				switch (e.Name.LocalName)
				{
					case "bpt":
					{
						// A bpt with no usable i takes the next new anchor, and the tag id is the
						// type, or else the anchor number.
						int anchor = ParseInt((string)e.Attribute("i")) ?? nextAnchor++;
						Tag start = new Tag(TagType.Start, type ?? anchor.ToString(CultureInfo.InvariantCulture), anchor, x ?? 0, null);
						open[anchor] = start;
						elements.Add(start);
						break;
					}
					case "ept":
					{
						int? i = ParseInt((string)e.Attribute("i"));
						Tag start;
						// An ept that closes an open bpt copies its id and both anchors, so the
						// pair matches; one with no open partner becomes an unmatched end with an
						// anchor of its own.
						if (i.HasValue && open.TryGetValue(i.Value, out start))
						{
							open.Remove(i.Value);
							elements.Add(new Tag(TagType.End, start.TagID, start.Anchor, start.AlignmentAnchor, null));
						}
						else
						{
							int anchor = nextAnchor++;
							elements.Add(new Tag(TagType.UnmatchedEnd, type ?? anchor.ToString(CultureInfo.InvariantCulture), anchor, x ?? 0, null));
						}
						break;
					}
					case "ph":
					case "ut":
						elements.Add(ReadPlaceholder(e, type, x, nextAnchor++));
						break;
					case "it":
					{
						int anchor = nextAnchor++;
						// The tag is an unmatched end only when pos is "end"; any other pos, or
						// none, makes it an unmatched start.
						TagType kind = (string)e.Attribute("pos") == "end" ? TagType.UnmatchedEnd : TagType.UnmatchedStart;
						elements.Add(new Tag(kind, type ?? anchor.ToString(CultureInfo.InvariantCulture), anchor, x ?? 0, null));
						break;
					}
					case "hi":
						// hi adds no tag; its content is read inline into the same list and shares
						// the open tags.
						ReadContent(e, elements, open, ref nextAnchor);
						break;
					default:
						// Any other element in a segment stops the read.
						throw new LanguagePlatformException(ErrorCode.TMXCannotAddTagData, e.Name.LocalName);
				}
			}
		}

		private static Tag ReadPlaceholder(XElement e, string type, int? x, int anchor)
		{
			TagType kind = TagType.Standalone;
			string tagId = type;
			string textEquivalent = null;
			if (type != null && (type.StartsWith(TMXFormat.PlaceholderType, StringComparison.Ordinal) || type.StartsWith(TMXFormat.LockedContentType, StringComparison.Ordinal)))
			{
				kind = type.StartsWith(TMXFormat.PlaceholderType, StringComparison.Ordinal) ? TagType.TextPlaceholder : TagType.LockedContent;
				int colon = type.IndexOf(':');
				// For example, type "x-locked:5" with content "ABC" gives a LockedContent tag with
				// id 5 and text ABC; with no colon, the anchor number becomes the id.
				tagId = colon < 0 ? null : type.Substring(colon + 1);
				textEquivalent = e.Value;
			}
			return new Tag(kind, tagId ?? anchor.ToString(CultureInfo.InvariantCulture), anchor, x ?? 0, textEquivalent);
		}

		/// <summary>
		/// White space runs become single spaces; the segment loses white space at its ends.
		/// </summary>
		private static void Cleanup(List<SegmentElement> elements)
		{
			foreach (Text t in elements.OfType<Text>())
				t.Value = WhiteSpace.Replace(t.Value ?? string.Empty, " ");
			// Only a Text at the very start or end is trimmed, so white space next to a leading or
			// trailing tag stays; Texts left empty are then removed.
			Text first = elements.FirstOrDefault() as Text;
			if (first != null)
				first.Value = first.Value.TrimStart();
			Text last = elements.LastOrDefault() as Text;
			if (last != null)
				last.Value = last.Value.TrimEnd();
			elements.RemoveAll(e => e is Text t && t.Value.Length == 0);
		}

		private static int? ParseInt(string s)
		{
			int i;
			return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : null;
		}

		public void Dispose()
		{
			// The XmlReader does not close the TextReader (CloseInput is false), so both are
			// disposed here, which also closes a file the file-name constructor opened.
			_reader.Dispose();
			_input.Dispose();
		}
	}
}
