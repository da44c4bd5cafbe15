/*
 * Holds a translation unit as stored: ids, owning memory, source and target segments, system
 * fields, token and custom byte data, format, origin, confirmation level, attributes, contexts and
 * alignment data. Contexts and id contexts stay null until the Add methods create them on first
 * use.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// A translation unit as the storage keeps it: ids, the two stored segments, the system
	/// fields, the serialized tokens, attribute values and contexts.
	/// </summary>
	internal class TranslationUnit
	{
		/// <summary>
		/// Starts with empty segments and an empty attribute list, so callers can fill fields one
		/// at a time.
		/// </summary>
		public TranslationUnit()
		{
			Attributes = new List<AttributeValue>();
			Source = new Segment();
			Target = new Segment();
			SerializationVersion = 1;
		}

		/// <summary>
		/// Every column value is taken as given; Attributes always starts empty, and the contexts,
		/// alignment data and alignment model date stay null until set.
		/// </summary>
		public TranslationUnit(int id, Guid guid, int translationMemoryId, Segment source, Segment target,
			DateTime creationDate, string creationUser, DateTime changeDate, string changeUser,
			DateTime lastUsedDate, string lastUsedUser, int usageCounter,
			byte[] sourceTokenData, byte[] targetTokenData, byte[] customData, byte[] systemFieldsData,
			DateTime? insertDate, int serializationVersion,
			TranslationUnitFormat format, TranslationUnitOrigin origin, ConfirmationLevel confirmationLevel)
		{
			Id = id;
			Guid = guid;
			TranslationMemoryId = translationMemoryId;
			Source = source;
			Target = target;
			CreationDate = creationDate;
			CreationUser = creationUser;
			ChangeDate = changeDate;
			ChangeUser = changeUser;
			LastUsedDate = lastUsedDate;
			LastUsedUser = lastUsedUser;
			UsageCounter = usageCounter;
			SourceTokenData = sourceTokenData;
			TargetTokenData = targetTokenData;
			CustomData = customData;
			SystemFieldsData = systemFieldsData;
			InsertDate = insertDate;
			SerializationVersion = serializationVersion;
			Format = format;
			Origin = origin;
			ConfirmationLevel = confirmationLevel;
			Attributes = new List<AttributeValue>();
		}

		public int Id { get; set; }

		public Guid Guid { get; set; }

		public int TranslationMemoryId { get; set; }

		public Segment Source { get; set; }

		public Segment Target { get; set; }

		public DateTime CreationDate { get; set; }

		public string CreationUser { get; set; }

		public DateTime ChangeDate { get; set; }

		public string ChangeUser { get; set; }

		public DateTime LastUsedDate { get; set; }

		public string LastUsedUser { get; set; }

		public int UsageCounter { get; set; }

		public byte[] SourceTokenData { get; set; }

		public byte[] TargetTokenData { get; set; }

		public byte[] CustomData { get; set; }

		public byte[] SystemFieldsData { get; set; }

		public DateTime? InsertDate { get; set; }

		public int SerializationVersion { get; set; }

		public TranslationUnitFormat Format { get; set; }

		public TranslationUnitOrigin Origin { get; set; }

		public ConfirmationLevel ConfirmationLevel { get; set; }

		public List<AttributeValue> Attributes { get; set; }

		/// <summary>
		/// Null until AddContext is first called or the property is set.
		/// </summary>
		public TuContexts Contexts { get; set; }

		public TuIdContexts IdContexts { get; set; }

		public byte[] AlignmentData { get; set; }

		public DateTime? AlignModelDate { get; set; }

		/// <summary>
		/// Creates the collection on first use, so a unit without contexts keeps Contexts null.
		/// </summary>
		public void AddContext(TuContext context)
		{
			if (Contexts == null)
				Contexts = new TuContexts();
			Contexts.Add(context);
		}

		/// <summary>
		/// Like AddContext, this leaves IdContexts null until the first id context is added.
		/// </summary>
		public void AddIdContext(string idContext)
		{
			if (IdContexts == null)
				IdContexts = new TuIdContexts();
			IdContexts.Add(idContext);
		}
	}
}
