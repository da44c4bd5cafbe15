using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A translation unit: a source segment, its translation, its system fields, field values and
	/// contexts.
	/// </summary>
	[DataContract]
	public class TranslationUnit : ITypedKeyValueContainer
	{
		public TranslationUnit()
		{
			SystemFields = new SystemFields();
			FieldValues = new FieldValues();
		}

		public TranslationUnit(Segment sourceSegment, Segment targetSegment)
			: this()
		{
			SourceSegment = sourceSegment;
			TargetSegment = targetSegment;
		}

		public TranslationUnit(TranslationUnit other)
		{
			SourceSegment = other.SourceSegment?.Duplicate();
			TargetSegment = other.TargetSegment?.Duplicate();
			ResourceId = other.ResourceId;
			SystemFields = other.SystemFields?.Duplicate() ?? new SystemFields();
			FieldValues = other.FieldValues?.Duplicate() ?? new FieldValues();
			Contexts = other.Contexts == null ? null : new TuContexts(other.Contexts);
			IdContexts = other.IdContexts == null ? null : new TuIdContexts(other.IdContexts);
			Origin = other.Origin;
			OriginSystem = other.OriginSystem;
			Format = other.Format;
			ConfirmationLevel = other.ConfirmationLevel;
			StructureContexts = other.StructureContexts?.ToArray();
			DocumentProperties = other.DocumentProperties;
			AlignmentData = other.AlignmentData;
			AlignModelDate = other.AlignModelDate;
			InsertDate = other.InsertDate;
			DocumentSegmentPair = other.DocumentSegmentPair;
			FileId = other.FileId;
		}

		[DataMember]
		public Segment SourceSegment { get; set; }

		[DataMember]
		public Segment TargetSegment { get; set; }

		/// <summary>
		/// The unit's id in its translation memory; null before it is stored.
		/// </summary>
		[DataMember]
		public PersistentObjectToken ResourceId { get; set; }

		[DataMember]
		public SystemFields SystemFields { get; set; }

		[DataMember]
		public FieldValues FieldValues { get; set; }

		[DataMember]
		public TuContexts Contexts { get; set; }

		[DataMember]
		public TuIdContexts IdContexts { get; set; }

		[DataMember]
		public TranslationUnitOrigin Origin { get; set; }

		/// <summary>
		/// The document's segment pair the unit was made from, when it comes from a bilingual document (not stored).
		/// </summary>
		public Garletor.FileTypeSupport.Framework.BilingualApi.ISegmentPair DocumentSegmentPair { get; set; }

		/// <summary>
		/// The id of the project file the unit comes from, when it is looked up for a file (not stored).
		/// </summary>
		public string FileId { get; set; }

		/// <summary>
		/// The system the unit's translation came from (a machine translation engine's name, say); null
		/// when none is known.
		/// </summary>
		[DataMember]
		public string OriginSystem { get; set; }

		[DataMember]
		public TranslationUnitFormat Format { get; set; }

		[DataMember]
		public ConfirmationLevel ConfirmationLevel { get; set; }

		[DataMember]
		public string[] StructureContexts { get; set; }

		/// <summary>
		/// The properties of the bilingual document the unit was made from, with its segment pair (not stored).
		/// </summary>
		public Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties DocumentProperties { get; set; }

		/// <summary>
		/// The fine-grained alignment of source and target words, where one was computed.
		/// </summary>
		[DataMember]
		public byte[] AlignmentData { get; set; }

		[DataMember]
		public DateTime? AlignModelDate { get; set; }

		[DataMember]
		public DateTime? InsertDate { get; set; }

		public void AddContext(TuContext context)
		{
			if (Contexts == null)
				Contexts = new TuContexts();
			Contexts.Add(context);
		}

		public void AddIdContext(string idContext)
		{
			if (IdContexts == null)
				IdContexts = new TuIdContexts();
			IdContexts.Add(idContext);
		}

		public TranslationUnit Duplicate()
		{
			return new TranslationUnit(this);
		}

		/// <summary>
		/// Checks the unit before it is stored: both segments there and not empty, and the tags
		/// of each well formed (every start tag closed, in order, by an end tag of its anchor).
		/// </summary>
		public ErrorCode Validate()
		{
			if (SourceSegment == null || SourceSegment.IsEmpty)
				return ErrorCode.EmptySourceSegment;
			if (TargetSegment == null || TargetSegment.IsEmpty)
				return ErrorCode.EmptyTargetSegment;
			if (!TagsAreValid(SourceSegment))
				return ErrorCode.InvalidSourceSegment;
			if (!TagsAreValid(TargetSegment))
				return ErrorCode.InvalidTargetSegment;
			return ErrorCode.OK;
		}

		private static bool TagsAreValid(Segment segment)
		{
			Stack<int> open = new Stack<int>();
			foreach (Tag tag in segment.Elements.OfType<Tag>())
			{
				if (tag.Type == TagType.Start)
					open.Push(tag.Anchor);
				else if (tag.Type == TagType.End)
				{
					if (open.Count == 0 || open.Pop() != tag.Anchor)
						return false;
				}
			}
			return open.Count == 0;
		}

		/// <summary>
		/// The value of a field, or of a system field under its short name (crd, cru, chd, chu,
		/// usd, usu, usc).
		/// </summary>
		public FieldValue GetValue(string fieldName)
		{
			switch ((fieldName ?? string.Empty).ToLowerInvariant())
			{
				case "crd": return new DateTimeFieldValue(fieldName, SystemFields.CreationDate);
				case "cru": return new SingleStringFieldValue(fieldName, SystemFields.CreationUser);
				case "chd": return new DateTimeFieldValue(fieldName, SystemFields.ChangeDate);
				case "chu": return new SingleStringFieldValue(fieldName, SystemFields.ChangeUser);
				case "usd": return new DateTimeFieldValue(fieldName, SystemFields.UseDate);
				case "usu": return new SingleStringFieldValue(fieldName, SystemFields.UseUser);
				case "usc": return new IntFieldValue(fieldName, SystemFields.UseCount);
				case "src": return new SingleStringFieldValue(fieldName, SourceSegment?.ToPlain());
				case "trg": return new SingleStringFieldValue(fieldName, TargetSegment?.ToPlain());
				case "sourceplainlength": return new IntFieldValue(fieldName, SourceSegment?.ToPlain().Length ?? 0);
				case "targetplainlength": return new IntFieldValue(fieldName, TargetSegment?.ToPlain().Length ?? 0);
				default: return FieldValues?.Lookup(fieldName);
			}
		}

		/// <summary>
		/// Whether the name is that of a standard (system) field, which edit scripts may not change.
		/// </summary>
		public static bool IsStandardFieldName(string name)
		{
			return Field.IsSystemFieldName(name);
		}

		public FieldValueType GetType(string fieldName)
		{
			FieldValue v = GetValue(fieldName);
			return v == null ? FieldValueType.Unknown : v.ValueType;
		}

		public override string ToString()
		{
			return SourceSegment + " => " + TargetSegment;
		}
	}
}
