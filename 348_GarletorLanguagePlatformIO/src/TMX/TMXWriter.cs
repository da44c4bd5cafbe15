/*
 * Turns a stream of events into one TMX document through a single XmlWriter over a TextWriter that
 * this class disposes along with it. Two flags keep the order: the header is written once, either
 * from a start event or, when a unit comes first, from that unit's source culture. Each unit then
 * becomes a tu with its props and variants. The end event or Dispose closes body and tmx, writing
 * an empty header first if nothing came, and any event after that throws.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.IO.TMX
{
	/// <summary>
	/// Writes a stream of events as a TMX 1.4 document: the <see cref="TMXStartOfInputEvent"/> becomes the
	/// header (a plain <see cref="StartOfInputEvent"/>, or none before the first unit, a header with the
	/// first unit's source language), each <see cref="TUEvent"/> a tu, the <see cref="EndOfInputEvent"/>
	/// (or disposing) closes the document. See <see cref="TMXFormat"/> for how units are written.
	/// </summary>
	public class TMXWriter : IDisposable
	{
		/// <summary>
		/// Serves as the default creation tool and, whatever the header says, as the o-tmf value.
		/// </summary>
		public const string CreationToolName = "Garletor";

		private readonly TextWriter _output;
		private readonly XmlWriter _writer;
		/// <summary>
		/// Set by WriteHeader; a second start event fails once it is set.
		/// </summary>
		private bool _started;
		/// <summary>
		/// Set by End; Emit throws once it is set, and End becomes a no-op.
		/// </summary>
		private bool _ended;

		public TMXWriter(TextWriter writer)
		{
			_output = writer ?? throw new ArgumentNullException(nameof(writer));
			// Entitize writes line breaks in text as character references, so XML end-of-line
			// normalization on reading cannot change them; CloseOutput is false because Dispose
			// closes _output itself.
			_writer = XmlWriter.Create(writer, new XmlWriterSettings { Indent = false, NewLineHandling = NewLineHandling.Entitize, CloseOutput = false });
		}

		/// <summary>
		/// Writes a .tmx file in UTF-8, gzip-compressed when the name ends in .gz.
		/// </summary>
		public TMXWriter(string fileName)
			: this(CreateFile(fileName))
		{
		}

		/// <summary>
		/// File.Create truncates an existing file; the writer uses UTF-8 without a byte order mark,
		/// and disposing it disposes the gzip and file streams beneath it.
		/// </summary>
		private static TextWriter CreateFile(string fileName)
		{
			Stream stream = File.Create(fileName);
			if (fileName.EndsWith(".gz", StringComparison.OrdinalIgnoreCase))
				stream = new GZipStream(stream, CompressionLevel.Optimal);
			return new StreamWriter(stream, new UTF8Encoding(false));
		}

		/// <summary>
		/// The number of units written.
		/// </summary>
		public int TUsWritten { get; private set; }

		public void Emit(Event e)
		{
			if (e == null)
				throw new ArgumentNullException(nameof(e));
			if (_ended)
				throw new InvalidOperationException("The TMX document has been closed.");

			TUEvent tu = e as TUEvent;
			if (tu != null)
			{
				// A null source segment or culture gives a null language, which WriteHeader turns
				// into TMXFormat.AllLanguages.
				if (!_started)
					WriteHeader(new TMXStartOfInputEvent(tu.TranslationUnit.SourceSegment?.Culture?.Name, null));
				WriteUnit(tu.TranslationUnit);
			}
			else if (e is StartOfInputEvent)
			{
				if (_started)
					throw new InvalidOperationException("The TMX header has been written already.");
				// A plain start event gets a default header: the current UTC time, no fields, and
				// AllLanguages as srclang. Event types other than these three are ignored.
				WriteHeader(e as TMXStartOfInputEvent ?? new TMXStartOfInputEvent());
			}
			else if (e is EndOfInputEvent)
				End();
		}

		private void WriteHeader(TMXStartOfInputEvent header)
		{
			_started = true;
			_writer.WriteStartDocument();
			_writer.WriteStartElement("tmx");
			_writer.WriteAttributeString("version", TMXFormat.Version);
			_writer.WriteStartElement("header");
			_writer.WriteAttributeString("creationtool", header.CreationTool ?? CreationToolName);
			// Without a version in the header, the version of this assembly is used.
			_writer.WriteAttributeString("creationtoolversion", header.CreationToolVersion ?? typeof(TMXWriter).Assembly.GetName().Version.ToString());
			_writer.WriteAttributeString("o-tmf", CreationToolName);
			_writer.WriteAttributeString("datatype", "xml");
			_writer.WriteAttributeString("segtype", "sentence");
			_writer.WriteAttributeString("adminlang", "en-US");
			_writer.WriteAttributeString("srclang", string.IsNullOrEmpty(header.SourceLanguage) ? TMXFormat.AllLanguages : header.SourceLanguage);
			_writer.WriteAttributeString("creationdate", TMXFormat.FormatDate(header.CreationDate));
			if (!string.IsNullOrEmpty(header.CreationUser))
				_writer.WriteAttributeString("creationid", header.CreationUser);
			// Each picklist item becomes one prop of the field's type; a field without items still
			// gets one empty prop, so the header names every field.
			if (header.Fields != null)
			{
				foreach (Field field in header.Fields)
				{
					PicklistField picklist = field as PicklistField;
					if (picklist != null && picklist.Picklist.Count > 0)
					{
						foreach (PicklistItem item in picklist.Picklist)
							WriteProp(TMXFormat.FieldPropType(field), item.Name);
					}
					else
						WriteProp(TMXFormat.FieldPropType(field), string.Empty);
				}
			}
			_writer.WriteEndElement();
			_writer.WriteStartElement("body");
		}

		private void WriteUnit(TranslationUnit unit)
		{
			// A unit without system fields is written with the defaults of a new SystemFields.
			SystemFields sf = unit.SystemFields ?? new SystemFields();
			_writer.WriteStartElement("tu");
			_writer.WriteAttributeString("creationdate", TMXFormat.FormatDate(sf.CreationDate));
			if (!string.IsNullOrEmpty(sf.CreationUser))
				_writer.WriteAttributeString("creationid", sf.CreationUser);
			_writer.WriteAttributeString("changedate", TMXFormat.FormatDate(sf.ChangeDate));
			if (!string.IsNullOrEmpty(sf.ChangeUser))
				_writer.WriteAttributeString("changeid", sf.ChangeUser);
			_writer.WriteAttributeString("lastusagedate", TMXFormat.FormatDate(sf.UseDate));
			_writer.WriteAttributeString("usagecount", sf.UseCount.ToString(CultureInfo.InvariantCulture));

			if (!string.IsNullOrEmpty(sf.UseUser))
				WriteProp(TMXFormat.LastUsedByProp, sf.UseUser);
			if (unit.Contexts != null)
				foreach (TuContext context in unit.Contexts.Values)
					WriteProp(TMXFormat.ContextProp, context.Context1.ToString(CultureInfo.InvariantCulture) + ", " + context.Context2.ToString(CultureInfo.InvariantCulture));
			if (unit.IdContexts != null)
				foreach (string idContext in unit.IdContexts.Values)
					WriteProp(TMXFormat.IdContextProp, idContext);
			if (unit.StructureContexts != null)
				foreach (string structureContext in unit.StructureContexts)
					WriteProp(TMXFormat.StructureContextProp, structureContext);
			// The origin is written only when known, while the confirmation level is written for
			// every unit.
			if (unit.Origin != TranslationUnitOrigin.Unknown)
				WriteProp(TMXFormat.OriginProp, unit.Origin.ToString());
			WriteProp(TMXFormat.ConfirmationLevelProp, unit.ConfirmationLevel.ToString());
			if (unit.FieldValues != null)
				foreach (FieldValue value in unit.FieldValues)
					WriteFieldValue(value);

			// The source variant comes before the target; a null segment writes no tuv.
			WriteVariant(unit.SourceSegment);
			WriteVariant(unit.TargetSegment);
			_writer.WriteEndElement();
			TUsWritten++;
		}

		private void WriteFieldValue(FieldValue value)
		{
			// Multi-valued fields give one prop per value, all of the same type; a single value is
			// written only when its string is not null.
			string type = TMXFormat.FieldPropType(value.Name, value.ValueType);
			MultipleStringFieldValue strings = value as MultipleStringFieldValue;
			MultiplePicklistFieldValue items = value as MultiplePicklistFieldValue;
			if (strings != null)
				foreach (string s in strings.Values)
					WriteProp(type, s);
			else if (items != null)
				foreach (PicklistItem item in items.Values)
					WriteProp(type, item.Name);
			else if (value.GetValueString() != null)
				WriteProp(type, value.GetValueString());
		}

		private void WriteProp(string type, string value)
		{
			_writer.WriteStartElement("prop");
			_writer.WriteAttributeString("type", type);
			// A null value gives an empty prop rather than a missing one.
			_writer.WriteString(value ?? string.Empty);
			_writer.WriteEndElement();
		}

		private void WriteVariant(Segment segment)
		{
			if (segment == null)
				return;
			_writer.WriteStartElement("tuv");
			// The reserved xml prefix with a null namespace makes XmlWriter emit xml:lang.
			_writer.WriteAttributeString("xml", "lang", null, segment.Culture.Name);
			_writer.WriteStartElement("seg");
			foreach (SegmentElement element in segment.Elements)
			{
				Text text = element as Text;
				if (text != null)
				{
					_writer.WriteString(text.Value ?? string.Empty);
					continue;
				}
				Tag tag = element as Tag;
				if (tag != null)
					WriteTag(tag);
			}
			_writer.WriteEndElement();
			_writer.WriteEndElement();
		}

		private void WriteTag(Tag tag)
		{
			// The anchor is the i value that pairs a bpt with its ept.
			string anchor = tag.Anchor.ToString(CultureInfo.InvariantCulture);
			switch (tag.Type)
			{
				case TagType.Start:
					_writer.WriteStartElement("bpt");
					_writer.WriteAttributeString("i", anchor);
					WriteMatchAndType(tag, tag.TagID);
					break;
				case TagType.End:
					// The ept carries only i; x and type go on the matching bpt.
					_writer.WriteStartElement("ept");
					_writer.WriteAttributeString("i", anchor);
					break;
				case TagType.UnmatchedStart:
				case TagType.UnmatchedEnd:
					_writer.WriteStartElement("it");
					// An unmatched tag becomes it, with pos telling whether it opens or closes.
					_writer.WriteAttributeString("pos", tag.Type == TagType.UnmatchedStart ? "begin" : "end");
					WriteMatchAndType(tag, tag.TagID);
					break;
				case TagType.TextPlaceholder:
				case TagType.LockedContent:
					_writer.WriteStartElement("ph");
					string kind = tag.Type == TagType.TextPlaceholder ? TMXFormat.PlaceholderType : TMXFormat.LockedContentType;
					// The kind is prefixed to any tag id, e.g. id "5" gives kind + ":5", and the
					// text equivalent becomes the ph content.
					WriteMatchAndType(tag, string.IsNullOrEmpty(tag.TagID) ? kind : kind + ":" + tag.TagID);
					_writer.WriteString(tag.TextEquivalent ?? string.Empty);
					break;
				default:
					_writer.WriteStartElement("ph");
					WriteMatchAndType(tag, tag.TagID);
					break;
			}
			_writer.WriteEndElement();
		}

		private void WriteMatchAndType(Tag tag, string type)
		{
			// An alignment anchor of 0 means none, so x is left out.
			if (tag.AlignmentAnchor != 0)
				_writer.WriteAttributeString("x", tag.AlignmentAnchor.ToString(CultureInfo.InvariantCulture));
			if (!string.IsNullOrEmpty(type))
				_writer.WriteAttributeString("type", type);
		}

		private void End()
		{
			if (_ended)
				return;
			// With nothing written yet, a default header keeps the document well formed.
			if (!_started)
				WriteHeader(new TMXStartOfInputEvent());
			_ended = true;
			// The two end elements close body and then tmx, which WriteHeader left open.
			_writer.WriteEndElement();
			_writer.WriteEndElement();
			_writer.WriteEndDocument();
			// Flush passes the text on to _output without closing it.
			_writer.Flush();
		}

		public void Dispose()
		{
			// End comes first, so disposing an unfinished writer still yields a closed document.
			End();
			_writer.Dispose();
			_output.Dispose();
		}
	}
}
