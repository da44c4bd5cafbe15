using System.Runtime.Serialization;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How units are added to a translation memory: what happens with a unit whose source is
	/// there already, with fields the memory does not define, and which values every unit gets.
	/// </summary>
	[DataContract]
	public class ImportSettings
	{
		/// <summary>
		/// What an import does with a unit whose source segment is stored already.
		/// </summary>
		[DataContract]
		public enum TUUpdateMode
		{
			/// <summary>Add the unit beside the stored ones, unless one has the same translation (then merge).</summary>
			[EnumMember] AddNew,
			/// <summary>Replace the translation of the stored unit.</summary>
			[EnumMember] Overwrite,
			/// <summary>Keep the stored unit; drop the new one.</summary>
			[EnumMember] LeaveUnchanged,
			/// <summary>Keep whichever was changed last.</summary>
			[EnumMember] KeepMostRecent,
			/// <summary>Replace the translation of the stored unit the document's was made from.</summary>
			[EnumMember] OverwriteCurrent,
			/// <summary>Replace the translation of the stored unit only when the memory's own user changed it last.</summary>
			[EnumMember] OverwriteIfChangedBySameUser
		}

		/// <summary>
		/// What an import does with values of fields the memory does not define.
		/// </summary>
		[DataContract]
		public enum NewFieldsOption
		{
			[EnumMember] AddToSetup,
			[EnumMember] Ignore,
			[EnumMember] SkipTranslationUnit,
			[EnumMember] Error
		}

		/// <summary>
		/// Which form of an imported unit is stored: the cleaned-up one, the raw one, or both.
		/// </summary>
		[DataContract]
		public enum ImportTUProcessingMode
		{
			[EnumMember] ProcessCleanedTUOnly,
			[EnumMember] ProcessRawTUOnly,
			[EnumMember] ProcessBothTUs
		}

		/// <summary>
		/// What an update does with the field values of a stored unit.
		/// </summary>
		[DataContract]
		public enum FieldUpdateMode
		{
			[EnumMember] Merge,
			[EnumMember] Overwrite
		}

		public ImportSettings()
		{
			ExistingTUsUpdateMode = TUUpdateMode.AddNew;
			ExistingFieldsUpdateMode = FieldUpdateMode.Merge;
			NewFields = NewFieldsOption.Ignore;
			TUProcessingMode = ImportTUProcessingMode.ProcessCleanedTUOnly;
			CheckMatchingSublanguages = false;
			IncrementUsageCount = false;
		}

		[DataMember]
		public TUUpdateMode ExistingTUsUpdateMode { get; set; }

		[DataMember]
		public FieldUpdateMode ExistingFieldsUpdateMode { get; set; }

		[DataMember]
		public NewFieldsOption NewFields { get; set; }

		[DataMember]
		public ImportTUProcessingMode TUProcessingMode { get; set; }

		/// <summary>
		/// Field values every imported unit gets.
		/// </summary>
		[DataMember]
		public FieldValues ProjectSettings { get; set; }

		/// <summary>
		/// Only units that meet this expression are imported.
		/// </summary>
		[DataMember]
		public FilterExpression Filter { get; set; }

		[DataMember]
		public bool CheckMatchingSublanguages { get; set; }

		/// <summary>
		/// Whether acronyms are substituted automatically when units are imported.
		/// </summary>
		[DataMember]
		public bool AcronymsAutoSubstitution { get; set; }

		[DataMember]
		public bool IncrementUsageCount { get; set; }

		[DataMember]
		public bool IsDocumentImport { get; set; }

		/// <summary>
		/// Whether tags are dropped from imported units.
		/// </summary>
		[DataMember]
		public bool PlainText { get; set; }

		/// <summary>
		/// Where units that could not be imported are written; null for nowhere.
		/// </summary>
		[DataMember]
		public string InvalidTranslationUnitsExportPath { get; set; }

		/// <summary>
		/// The confirmation levels of the units a server imports (the server-based memories send it); null
		/// for all.
		/// </summary>
		[DataMember]
		public ConfirmationLevel[] ConfirmationLevels { get; set; }

		/// <summary>
		/// The lowest alignment quality of the units a server imports (the server-based memories send it);
		/// null for any.
		/// </summary>
		[DataMember]
		public int? AlignmentQuality { get; set; }

		/// <summary>
		/// Whether the units are recorded as created and changed by the user the memory is opened as, not the users
		/// they carry; <see cref="UseTmUserIdFromBilingualFile"/> keeps the units' own users all the same.
		/// </summary>
		[DataMember]
		public bool OverrideTuUserIdWithCurrentContextUser { get; set; }

		/// <summary>
		/// Whether the units keep the users they carry from the bilingual file they were made from.
		/// </summary>
		[DataMember]
		public bool UseTmUserIdFromBilingualFile { get; set; }
	}
}
