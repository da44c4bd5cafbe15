/*
 * Turns the metadata the parser kept on segments, tags and comments back into XLIFF object-model
 * elements for the writer. Every lookup goes through Value, which yields null for a null container
 * or a missing key. Booleans, enums and numbers are parsed from those strings; a missing or
 * unparsable value either falls back to a fixed default or leaves the element's own default in
 * place. The writer settings map confirmation levels to segment states, and the unit builder
 * context supplies the current unit, whose canResegment serves as the default.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;
using Localization.Xliff.OM.Modules.FormatStyle;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Rebuilds the XLIFF elements the parser made tags, segments and comments of, from the
	/// attributes it kept as their metadata (see XliffElementAttributesService). The state of a
	/// segment comes from the confirmation level of its target.
	/// </summary>
	internal class XliffElementBuilder : IXliffElementBuilder
	{
		private readonly IWriterSettingsContext _writerSettingsContext;
		private readonly IUnitBuilderContext _unitBuilderContext;
		private readonly IInheritedXliffAttributesService _inheritedXliffAttributesService;

		public XliffElementBuilder(IWriterSettingsContext writerSettingsContext, IUnitBuilderContext unitBuilderContext, IInheritedXliffAttributesService inheritedXliffAttributesService)
		{
			_writerSettingsContext = writerSettingsContext;
			_unitBuilderContext = unitBuilderContext;
			_inheritedXliffAttributesService = inheritedXliffAttributesService;
		}

		/// <summary>
		/// A segment without a target in the original, and without a translation now, gets none.
		/// </summary>
		public Segment BuildSegment(SegmentContentPair segmentContentPair)
		{
			var sourceProperties = segmentContentPair.SourceSegment.Properties;
			// The source segment's translation origin serves as the metadata container for the
			// segment's attributes.
			var metadata = sourceProperties.TranslationOrigin;
			// The kept id wins; without one, the segment takes the source segment's own id.
			var segment = new Segment(Value(metadata, "Id") ?? sourceProperties.Id.Id)
			{
				SubState = Value(metadata, "SubState")
			};
			var targetSegment = segmentContentPair.TargetSegment;
			// The state follows the target segment's confirmation level, or the source's when
			// there is no target segment.
			segment.State = _writerSettingsContext.GetMappedXliffState((targetSegment?.Properties ?? sourceProperties).ConfirmationLevel);
			// The unit's canResegment is the default, true when there is no current unit; the
			// segment gets its own value only when the kept one differs.
			_inheritedXliffAttributesService.UpdateCanResegmentAttribute(segment, _unitBuilderContext.CurrentUnit?.CanResegment ?? true, metadata);
			segment.Source.Space = ParsePreservation(Value(metadata, "SourceSpace"));

			// A kept TargetSpace value is taken as the sign of an original target. For example, no
			// TargetSpace and an empty target segment gives no target, while no TargetSpace but a
			// target with one item gives a target with default space.
			var hadTarget = Value(metadata, "TargetSpace") != null;
			if (hadTarget || (targetSegment != null && targetSegment.Count > 0))
			{
				segment.Target = new Target { Space = ParsePreservation(Value(metadata, "TargetSpace")) };
				// Order is set only when TargetOrder parses as an unsigned number: "3" gives 3,
				// while "-1", "" or a missing value leave it unset.
				if (uint.TryParse(Value(metadata, "TargetOrder"), out var order))
				{
					segment.Target.Order = order;
				}
			}

			return segment;
		}

		public StandaloneCode BuildStandaloneCode(IMetaDataContainer metaDataContainer)
		{
			// The code's id is the kept Id, which is null when missing.
			var standaloneCode = new StandaloneCode(Value(metaDataContainer, "Id"))
			{
				DisplayText = Value(metaDataContainer, "Disp"),
				DataReference = Value(metaDataContainer, "DataRef"),
				SubFlows = Value(metaDataContainer, "SubFlows"),
				EquivalentText = Value(metaDataContainer, "Equiv")
			};
			SetCodeBaseAttributes(standaloneCode, metaDataContainer);
			return standaloneCode;
		}

		public SpanningCode BuildSpanningCode(IMetaDataContainer metaDataContainer)
		{
			var spanningCode = new SpanningCode(Value(metaDataContainer, "Id"))
			{
				CanOverlap = Boolean(metaDataContainer, "CanOverlap", false),
				DisplayTextStart = Value(metaDataContainer, "DisplayTextStart"),
				DisplayTextEnd = Value(metaDataContainer, "DisplayTextEnd"),
				DataReferenceStart = Value(metaDataContainer, "DataReferenceStart"),
				DataReferenceEnd = Value(metaDataContainer, "DataReferenceEnd"),
				EquivalentTextStart = Value(metaDataContainer, "EquivalentTextStart"),
				EquivalentTextEnd = Value(metaDataContainer, "EquivalentTextEnd"),
				SubFlowsStart = Value(metaDataContainer, "SubFlowsStart"),
				SubFlowsEnd = Value(metaDataContainer, "SubFlowsEnd"),
				StorageRestriction = Value(metaDataContainer, "StorageRestriction"),
				SizeRestriction = Value(metaDataContainer, "SizeRestriction")
			};
			SetCodeBaseAttributes(spanningCode, metaDataContainer);
			return spanningCode;
		}

		public SpanningCodeStart BuildSpanningCodeStart(IMetaDataContainer metaDataContainer)
		{
			var spanningCodeStart = new SpanningCodeStart(Value(metaDataContainer, "Id"))
			{
				DisplayText = Value(metaDataContainer, "Disp") ?? Value(metaDataContainer, "DisplayTextStart"),
				DataReference = Value(metaDataContainer, "DataRef") ?? Value(metaDataContainer, "DataReferenceStart"),
				SubFlows = Value(metaDataContainer, "SubFlows") ?? Value(metaDataContainer, "SubFlowsStart"),
				EquivalentText = Value(metaDataContainer, "Equiv") ?? Value(metaDataContainer, "EquivalentTextStart"),
				Isolated = Boolean(metaDataContainer, "Isolated", false),
				CanOverlap = Boolean(metaDataContainer, "CanOverlap", true)
			};
			SetCodeBaseAttributes(spanningCodeStart, metaDataContainer);
			return spanningCodeStart;
		}

		/// <summary>
		/// An end code made from a tag pair (a pair the editor cloned) refers to its start by the
		/// pair's id; one read as an end code keeps its own id and reference.
		/// </summary>
		public SpanningCodeEnd BuildSpanningCodeEnd(IMetaDataContainer metaDataContainer, bool isClonedElementTransformed = false)
		{
			var spanningCodeEnd = new SpanningCodeEnd
			{
				DisplayText = Value(metaDataContainer, "Disp") ?? Value(metaDataContainer, "DisplayTextEnd"),
				DataReference = Value(metaDataContainer, "DataRef") ?? Value(metaDataContainer, "DataReferenceEnd"),
				SubFlows = Value(metaDataContainer, "SubFlows") ?? Value(metaDataContainer, "SubFlowsEnd"),
				EquivalentText = Value(metaDataContainer, "Equiv") ?? Value(metaDataContainer, "EquivalentTextEnd"),
				Isolated = Boolean(metaDataContainer, "Isolated", false),
				CanOverlap = Boolean(metaDataContainer, "CanOverlap", true)
			};
			SetCodeBaseAttributes(spanningCodeEnd, metaDataContainer);
			// For example, with Id "5" kept, a transformed end code gets startRef "5" and no id of
			// its own; otherwise startRef comes from the kept StartReference.
			if (isClonedElementTransformed)
			{
				spanningCodeEnd.StartReference = Value(metaDataContainer, "Id");
				spanningCodeEnd.Id = null;
			}
			else
			{
				spanningCodeEnd.StartReference = Value(metaDataContainer, "StartReference");
			}

			return spanningCodeEnd;
		}

		public MarkedSpan BuildMarkedSpan(IMetaDataContainer metaDataContainer)
		{
			var markedSpan = new MarkedSpan(Value(metaDataContainer, "Id"))
			{
				Type = Value(metaDataContainer, "Type"),
				Reference = Value(metaDataContainer, "Reference"),
				Value = Value(metaDataContainer, "Value"),
				StorageRestriction = Value(metaDataContainer, "StorageRestriction"),
				SizeRestriction = Value(metaDataContainer, "SizeRestriction")
			};
			// The format style is null when missing or not a FormatStyleValue name, and sub format
			// styles are merged into the element's dictionary.
			markedSpan.FormatStyle = FormatStyle(metaDataContainer);
			SetSubFormatStyles(markedSpan.SubFormatStyle, metaDataContainer);
			return markedSpan;
		}

		public MarkedSpanStart BuildMarkedSpanStart(IMetaDataContainer metaDataContainer)
		{
			var markedSpanStart = new MarkedSpanStart(Value(metaDataContainer, "Id"))
			{
				Type = Value(metaDataContainer, "Type"),
				Reference = Value(metaDataContainer, "Reference"),
				Value = Value(metaDataContainer, "Value"),
				StorageRestriction = Value(metaDataContainer, "StorageRestriction"),
				SizeRestriction = Value(metaDataContainer, "SizeRestriction")
			};
			markedSpanStart.FormatStyle = FormatStyle(metaDataContainer);
			SetSubFormatStyles(markedSpanStart.SubFormatStyle, metaDataContainer);
			return markedSpanStart;
		}

		public MarkedSpanEnd BuildMarkedSpanEnd(IMetaDataContainer metaDataContainer, bool isClonedElementTransformed = false)
		{
			// The end's start reference is the kept Id for a transformed pair and the kept
			// StartReference otherwise.
			return new MarkedSpanEnd(isClonedElementTransformed ? Value(metaDataContainer, "Id") : Value(metaDataContainer, "StartReference"));
		}

		/// <summary>
		/// A comment the parser read from a note keeps the note's id, category and applies-to.
		/// </summary>
		public Note BuildNote(IComment comment)
		{
			// The note reads its attributes from the comment's own metadata; a comment without a
			// kept Id gives a note with a null id.
			var note = new Note(comment.Text)
			{
				Id = Value(comment, "Id"),
				Category = Value(comment, "Category")
			};
			// Priority and AppliesTo are set only when they parse; otherwise the note keeps its
			// own defaults.
			if (int.TryParse(Value(comment, "Priority"), out var priority))
			{
				note.Priority = priority;
			}

			if (Enum.TryParse(Value(comment, "AppliesTo"), out TranslationSubject appliesTo))
			{
				note.AppliesTo = appliesTo;
			}

			note.FormatStyle = FormatStyle(comment);
			SetSubFormatStyles(note.SubFormatStyle, comment);
			return note;
		}

		private static void SetCodeBaseAttributes(CodeBase codeBase, IMetaDataContainer metaDataContainer)
		{
			// CanCopy and CanDelete default to true when missing or not a boolean.
			codeBase.CanCopy = Boolean(metaDataContainer, "CanCopy", true);
			codeBase.CanDelete = Boolean(metaDataContainer, "CanDelete", true);
			// Enum.TryParse matches names case-sensitively and also accepts a number string;
			// anything else leaves CanReorder, and Type below, at the code's default.
			if (Enum.TryParse(Value(metaDataContainer, "CanReorder"), out CanReorderValue canReorder))
			{
				codeBase.CanReorder = canReorder;
			}

			codeBase.CopyOf = Value(metaDataContainer, "CopyOf");
			if (Enum.TryParse(Value(metaDataContainer, "Type"), out CodeType type))
			{
				codeBase.Type = type;
			}

			codeBase.SubType = Value(metaDataContainer, "SubType");
			codeBase.FormatStyle = FormatStyle(metaDataContainer);
			SetSubFormatStyles(codeBase.SubFormatStyle, metaDataContainer);
			// Storage and size restrictions are copied only where the code type supports them; for
			// a spanning code, this repeats what its initializer set from the same keys.
			if (codeBase.SupportsStorageRestriction)
			{
				codeBase.StorageRestriction = Value(metaDataContainer, "StorageRestriction");
			}

			if (codeBase.SupportsSizeRestriction)
			{
				codeBase.SizeRestriction = Value(metaDataContainer, "SizeRestriction");
			}

			codeBase.EquivalentStorage = Value(metaDataContainer, "EquivalentStorage");
			codeBase.SizeInfo = Value(metaDataContainer, "SizeInfo");
			codeBase.SizeInfoReference = Value(metaDataContainer, "SizeInfoReference");
		}

		private static FormatStyleValue? FormatStyle(IMetaDataContainer metaDataContainer)
		{
			return Enum.TryParse(Value(metaDataContainer, "FormatStyle"), out FormatStyleValue formatStyle) ? formatStyle : null;
		}

		private static void SetSubFormatStyles(System.Collections.Generic.IDictionary<string, string> subFormatStyles, IMetaDataContainer metaDataContainer)
		{
			// Every key with this ordinal, case-sensitive prefix becomes an entry named by the
			// rest of the key, overwriting any entry of that name: "SubFormatStyle_x" with "y"
			// sets ["x"] = "y".
			const string prefix = "SubFormatStyle_";
			foreach (var entry in metaDataContainer.MetaData.Where(entry => entry.Key.StartsWith(prefix, StringComparison.Ordinal)))
			{
				subFormatStyles[entry.Key.Substring(prefix.Length)] = entry.Value;
			}
		}

		private static Preservation ParsePreservation(string value)
		{
			// Missing or unknown values give Preservation.Default.
			return Enum.TryParse(value, out Preservation preservation) ? preservation : Preservation.Default;
		}

		private static bool Boolean(IMetaDataContainer metaDataContainer, string key, bool defaultValue)
		{
			// bool.TryParse takes "true" or "false" in any letter case, with surrounding white
			// space; anything else, or a missing key, gives the default.
			return bool.TryParse(Value(metaDataContainer, key), out var value) ? value : defaultValue;
		}

		private static string Value(IMetaDataContainer metaDataContainer, string key)
		{
			// A key present with an empty value yields that empty string, not null, so the ??
			// fallbacks apply only to missing keys.
			return metaDataContainer == null || !metaDataContainer.MetaDataContainsKey(key) ? null : metaDataContainer.GetMetaData(key);
		}
	}
}
