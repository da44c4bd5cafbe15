/*
 * Carries the MTIX definition rights as string arrays and flags, and stores them in or reads them
 * from a DataMap under fixed keys. load reads the base data first and then these keys; save writes
 * these keys first and then the base data. The getters and setters hand out and keep the caller's
 * array references directly, with no copying.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;

using Garletor.MultiTerm.Client.TermEditing.mtix.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.definition
{
	public class MtixDefinitionInfo : DefinitionInfo
	{
		#region constants
		//keys
		private const string ENTRY_CLASS_IDS_KEY = "entryClassIds";
		private const string ENTRY_CLASSES_KEY = "entryClasses";
		private const string ENTRY_LEVEL_READ_KEY = "entryLevelRead";
		private const string ENTRY_LEVEL_WRITE_KEY = "entryLevelWrite";
		private const string FULL_FORM_KEY = "fullForm";
		/// <summary>
		/// The key text differs from the ChangeEntryClass property name; load and save must both
		/// use this same constant.
		/// </summary>
		private const string IS_CHANGED_ENTRY_CLASS_KEY =  "isChangedEntryClass";
		private const string INDEXES_KEY = "indexes";
		private const string WRITE_INDEXES_KEY = "writeIndexes";
		private const string BIDI_WRITE_INDEXES_KEY = "bidiWriteIndexes";
		/// <summary>
		/// Holds a DataMap key even though its name has no _KEY suffix.
		/// </summary>
		private const string PERMIT_EMPTY_MANDATORY_FIELDS = "permitEmptyMandatoryFields";
		#endregion constants

		private string[] _bidiWriteIndexes;
		private string[] _entryClasses;
		private string[] _entryClassIds;
		private bool _isChangeEntryClass;
		private bool _isEntryLevelRead;
		private bool _isEntryLevelWrite;
		private bool _isFullForm;
		private bool _permitEmptyMandatoryFields;
		private string[] _indexes;
		private string[] _writeIndexes;
		private string[] _removeIndexes;

		#region properties
		public virtual string[] BidiWriteIndexes
		{
			set {_bidiWriteIndexes = value;}
			get {return _bidiWriteIndexes;}
		}
		public virtual string[] EntryClasses
		{
			set {_entryClasses = value;}
			get {return _entryClasses;}
		}
		public virtual string[] EntryClassIds
		{
			set {_entryClassIds = value;}
			get {return _entryClassIds;}
		}
		public virtual string[] Indexes
		{
			set {_indexes = value;}
			get {return _indexes;}
		}
		public virtual string[] WriteIndexes
		{
			set {_writeIndexes = value;}
			get {return _writeIndexes;}
		}
		public virtual string[] RemoveIndexes 
		{
			set {_removeIndexes = value;}
			get {return _removeIndexes;}
		}
		public virtual bool ChangeEntryClass 
		{
			set {_isChangeEntryClass = value;}
			get {return _isChangeEntryClass;}
		}
		public virtual bool EntryLevelRead
		{
			set {_isEntryLevelRead = value;}
			get {return _isEntryLevelRead;}
		}
		public virtual bool EntryLevelWrite 
		{
			set {_isEntryLevelWrite = value;}
			get {return _isEntryLevelWrite;}
		}
		public virtual bool FullForm
		{
			set {_isFullForm = value;}
			get {return _isFullForm;}
		}
		public virtual bool PermitEmptyMandatoryFields
		{
			set {_permitEmptyMandatoryFields = value;}
			get {return _permitEmptyMandatoryFields;}
		}
		#endregion properties

		#region interface Serializable
		/// <summary>
		/// Each field is overwritten from the reader, so values set before load are replaced.
		/// </summary>
		public override void load(DataMap dataMap)
		{
			base.load(dataMap);

			DataMapReader reader = new DataMapReader(dataMap);
			_entryClasses = reader.getStringArray(ENTRY_CLASSES_KEY);
			_entryClassIds = reader.getStringArray(ENTRY_CLASS_IDS_KEY);
			_indexes = reader.getStringArray(INDEXES_KEY);
			_writeIndexes = reader.getStringArray(WRITE_INDEXES_KEY);
			_bidiWriteIndexes = reader.getStringArray(BIDI_WRITE_INDEXES_KEY);
			_isChangeEntryClass = reader.getBoolean(IS_CHANGED_ENTRY_CLASS_KEY);
			_isEntryLevelRead = reader.getBoolean(ENTRY_LEVEL_READ_KEY);
			_isEntryLevelWrite = reader.getBoolean(ENTRY_LEVEL_WRITE_KEY);
			_isFullForm = reader.getBoolean(FULL_FORM_KEY);
			_permitEmptyMandatoryFields = reader.getBoolean(PERMIT_EMPTY_MANDATORY_FIELDS);
		}
		/// <summary>
		/// Writes the same keys load reads, apart from the base data, which goes in last.
		/// </summary>
		public override void save(DataMap dataMap)
		{
			DataMapWriter writer = new DataMapWriter(dataMap);
			writer.putStringArray(ENTRY_CLASSES_KEY, _entryClasses);
			writer.putStringArray(ENTRY_CLASS_IDS_KEY, _entryClassIds);
			writer.putStringArray(INDEXES_KEY, _indexes);
			writer.putStringArray(WRITE_INDEXES_KEY, _writeIndexes);
			writer.putStringArray(BIDI_WRITE_INDEXES_KEY, _bidiWriteIndexes);
			writer.putBoolean(IS_CHANGED_ENTRY_CLASS_KEY,_isChangeEntryClass);
			writer.putBoolean(ENTRY_LEVEL_READ_KEY, _isEntryLevelRead);
			writer.putBoolean(ENTRY_LEVEL_WRITE_KEY, _isEntryLevelWrite);
			writer.putBoolean(FULL_FORM_KEY, _isFullForm);
			writer.putBoolean(PERMIT_EMPTY_MANDATORY_FIELDS, _permitEmptyMandatoryFields);

			base.save(dataMap);
		}
		#endregion interface Serializable
	}
}
