using System.Runtime;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// An enumeration of fault statuses. 
	/// </summary>
	[DataContract]
	public enum FaultStatus
	{
		/// <summary>
		/// Members carry no explicit values, so each numeric value is its position: Success 0,
		/// Warning 1, Error 2, Fatal 3. Keep this order. Any code that compares or stores the
		/// numbers depends on severity rising with the value, and default(FaultStatus) being
		/// Success.
		/// </summary>
		[EnumMember]
		Success, 
		/// <summary>
		/// With [DataContract] and [EnumMember], a data-contract serializer writes the member name,
		/// not the number. Renaming a member therefore breaks data already serialized under the old
		/// name.
		/// </summary>
		[EnumMember]
		Warning,
		/// <summary>
		/// Error sits between Warning and Fatal. A check like "status &gt;= Error" catches both
		/// Error and Fatal only while this order holds.
		/// </summary>
		[EnumMember]
		Error,
		/// <summary>
		/// Fatal is the last and highest value. A new, more severe level added after it keeps the
		/// existing numbers unchanged.
		/// </summary>
		[EnumMember]
		Fatal
	}

	/// <summary>
	/// An enumeration of error codes 
	/// </summary>
	[DataContract]
	public enum ErrorCode
	{
		/// <summary>
		/// No error. Also indicates a successful operation.
		/// </summary> 
		[EnumMember]
		OK, 
		/// <summary>
		/// A general error of a system-related type. 
		/// </summary>
		[EnumMember]
		System, 
		/// <summary>
		/// To signify all types of storage errors where we don't have a more specific error code. 
		/// </summary>
		[EnumMember]
		StorageError, 
		/// <summary>
		/// The source segment is empty (has no segments). 
		/// </summary>
		[EnumMember]
		EmptySourceSegment, 
		/// <summary>
		/// The source segment does not have a valid format (tags). 
		/// </summary>
		[EnumMember]
		InvalidSourceSegment, 
		/// <summary>
		/// The target segment is empty (has no segments). 
		/// </summary>
		[EnumMember]
		EmptyTargetSegment, 
		/// <summary>
		/// The target segment does not have a valid format (tags). 
		/// </summary>
		[EnumMember]
		InvalidTargetSegment, 
		/// <summary>
		/// No system fields have been provided, but are a requirement for <see cref="M:Garletor.LanguagePlatform.Core.TranslationProviders.ITranslationProvider.AddTranslationUnit(Garletor.LanguagePlatform.Core.TranslationUnit)" />
		/// . 
		/// </summary>
		[EnumMember]
		EmptySystemFields, 
		/// <summary>
		/// The source language of the translation memory is incompatible with the translation memory. 
		/// </summary>
		[EnumMember]
		SourceLanguageIncompatibleWithTM, 
		/// <summary>
		/// The target language of the translation memory is incompatible with the translation memory. 
		/// </summary>
		[EnumMember]
		TargetLanguageIncompatibleWithTM, 
		/// <summary>
		/// A generic error code to signify any problems that are not covered by the other error codes. 
		/// </summary>
		[EnumMember]
		Other, 
		/// <summary>
		/// One of the supplied languages is really not the language we can use or is the language we absolutely cannot recognize, for example: NeutralInvariant, NeutralUnknown, GenderMasculine, and such. 
		/// Use it when the language value wasn't provided at all, for example, it's 
		/// [<c>null</c> or <c>string.Empty</c>].
		/// </summary>
		[EnumMember]
		UndefinedOrInvalidLanguage, 
		/// <summary>
		/// One of the supplied languages is neutral, which is not supported. 
		/// </summary>
		[EnumMember]
		NeutralLanguage, 
		/// <summary>
		/// The segment is empty of any text or tag yet the operation requires at least one element to be present. 
		/// </summary>
		[EnumMember]
		EmptySegment, 
		/// <summary>
		/// The segment does contain text or tags but has internal set inconsistencies. 
		/// </summary>
		[EnumMember]
		InvalidSegment, 
		/// <summary>
		/// The segment has whitespace at root level of either Source or Target /Segment. 
		/// </summary>
		[EnumMember]
		InvalidSegmentPeripheralWhitespace, 
		/// <summary>
		/// No text in the segment. 
		/// </summary>
		[EnumMember]
		NoTextInSegment, 
		/// <summary>
		/// The tag numeric value is incorrect. 
		/// </summary>
		[EnumMember]
		TagInvalidTagAnchor, 
		/// <summary>
		/// The tag ID property is not set to correct value. 
		/// </summary>
		[EnumMember]
		TagEmptyOrInvalidTagID, 
		/// <summary>
		/// The tag already opened or closed previously. 
		/// </summary>
		[EnumMember]
		TagAnchorAlreadyUsed, 
		/// <summary>
		/// Closing tag but not opening tag open previously. 
		/// </summary>
		[EnumMember]
		TagAnchorNotOpen,
		/// <summary>
		/// Unexpected tag of this type. 
		/// </summary>
		[EnumMember]
		TagAnchorAlreadyClosed, 
		/// <summary>
		/// Opening tag but not closing tag closed on the previous segment. 
		/// </summary>
		[EnumMember]
		TagAnchorNotClosed,
		/// <summary>
		/// Tags have been dropped by the translation provider. 
		/// </summary>
		[EnumMember]
		TagWarningTagsDropped,
		/// <summary>
		/// Exception in case of operations that do not have their implementation done. 
		/// </summary>
		[EnumMember]
		NotImplemented, 
		/// <summary>
		/// TM name does not exist
		/// </summary>
		[EnumMember]
		TMNotFound,
		/// <summary>
		/// Cannot open or connect to a TM or container. 
		/// </summary>
		[EnumMember]
		TMOrContainerMissing, 
		/// <summary>
		/// Variable name not recognized. 
		/// </summary>
		[EnumMember]
		SegmentationUnknownVariable, 
		/// <summary>
		/// No segmentation rules for a given language are known. 
		/// </summary>
		[EnumMember]
		SegmentationNoRulesForLanguage, 
		/// <summary>
		/// Segmentation rule deserialization error. 
		/// </summary>
		[EnumMember]
		SegmentationRuleDeserializationError, 
		/// <summary>
		/// Indicates that loading of a language resource set failed 
		/// </summary>
		[EnumMember]
		SegmentationRuleLoadError, 
		/// <summary>
		/// The named rule set does not exist 
		/// </summary>
		[EnumMember]
		SegmentationEmptyRuleSet,
		/// <summary>
		/// Indicates that both match and ignore rules are specified in the same rule expressions
		/// </summary>
		[EnumMember]
		SegmentationIllegalKeywordInRule,
		/// <summary>
		/// If the LHS of a rule specifies a match continuation, but the RHS specifies an ignore continuation (or vice versa)
		/// </summary>
		[EnumMember]
		SegmentationIllegalContinuation,
		/// <summary>
		/// A rule expression was not parsed to the end
		/// </summary>
		[EnumMember]
		SegmentationTrailingJunk,
		/// <summary>
		/// Indicates that the rule type was not recognized
		/// </summary>
		[EnumMember]
		SegmentationUnknownRuleType,
		/// <summary>
		/// Indicates that a variable name was invalid
		/// </summary>
		[EnumMember]
		SegmentationInvalidVariableName,
		/// <summary>
		/// Indicates that a rule was invalid 
		/// </summary>
		[EnumMember]
		SegmentationInvalidRule,
		/// <summary>
		/// Indicates that no segmentor for the given culture code could be obtained
		/// </summary>
		[EnumMember]
		SegmentationCannotObtainSegmentor,
		/// <summary>
		/// Error parsing SRX XML
		/// </summary>
		[EnumMember]
		SegmentationSRXParseError,
		/// <summary>
		/// SRX version not specified
		/// </summary>
		[EnumMember]
		SegmentationSRXNoVersion,
		/// <summary>
		/// SRX version unsupported
		/// </summary>
		[EnumMember]
		SegmentationSRXUnsupportedVersion,
		/// <summary>
		/// SRX Error converting string to engine representation
		/// </summary>
		[EnumMember]
		SegmentationSRXInternalError,
		/// <summary>
		/// Invalid SRX document (could not find srx or header element)
		/// </summary>
		[EnumMember]
		SegmentationSRXInvalidDocument,
		/// <summary>
		/// Unsupported TWB Format
		/// </summary>
		[EnumMember]
		SegmentationTWBMalformedRule,
		/// <summary>
		/// Unsupported TWB Format - Nested Exceptions
		/// </summary>
		[EnumMember]
		SegmentationTWBUnsupportedNestedExceptions,
		/// <summary>
		/// Unsupported TWB Format - Exception Constraint
		/// </summary>
		[EnumMember]
		SegmentationTWBUnsupportedExceptionConstraints,
		/// <summary>
		/// Unsupported TWB Format - Contexts
		/// </summary>
		[EnumMember]
		SegmentationTWBUnsupportedMultipleMatchContexts,
		/// <summary>
		/// Configuration error - cannot load 
		/// </summary>
		[EnumMember]
		ConfigurationCannotLoad, 
		/// <summary>
		/// Configuration error - cannot resolve type 
		/// </summary>
		[EnumMember]
		ConfigurationCannotResolveType, 
		/// <summary>
		/// Configuration error - invalid type 
		/// </summary>
		[EnumMember]
		ConfigurationInvalidType, 
		/// <summary>
		/// Configuration error - abstract type 
		/// </summary>
		[EnumMember]
		ConfigurationAbstractType, 
		/// <summary>
		/// Configuration error - cannot instantiate or cast type 
		/// </summary>
		[EnumMember]
		ConfigurationCannotInstantiateOrCastType, 
		/// <summary>
		/// Configuration error - connection string not found in configuration 
		/// </summary>
		[EnumMember]
		ConfigurationConnectionStringNotFound, 
		/// <summary>
		/// Unknown provider type 
		/// </summary>
		[EnumMember]
		ConfigurationUnknownProviderType, 
		/// <summary>
		/// Anything else 
		/// </summary>
		[EnumMember]
		ConfigurationOtherError, 
		/// <summary>
		/// None of these members has an explicit value, so each number is its position in the list.
		/// Inserting or removing a member anywhere above shifts every later value. Any stored or
		/// compared integer code would then point at a different error, so add new members at the
		/// end.
		/// </summary>
		[EnumMember]
		AuthInsufficientPermissions, 
		/// <summary>
		/// As with every [EnumMember] here, the data-contract form is the name. Renaming this
		/// member breaks deserialization of older payloads even though its number stays the same.
		/// </summary>
		[EnumMember]
		AuthUnknownOrNonauthenticatedUser, 
		/// <summary>
		/// This member keeps its place next to the other authentication codes. Moving it changes
		/// its number and the numbers of everything after it.
		/// </summary>
		[EnumMember]
		AuthInvalidUser, 
		/// <summary>
		/// Attempt to add a TM field (fieldname to data association that does not exist). 
		/// </summary>
		[EnumMember]
		TMInvalidFieldName, 
		/// <summary>
		/// Attempt to add an invalid picklist value name 
		/// </summary>
		[EnumMember]
		TMInvalidPicklistValueName, 
		/// <summary>
		/// Attempt to add an invalid TM name
		/// </summary>
		[EnumMember]
		TMInvalidTMName, 
		/// <summary>
		/// Exceeded maximum TM name length 
		/// </summary>
		[EnumMember]
		TMExceededTMNameLimit, 
		/// <summary>
		/// Exceeded maximum field name length 
		/// </summary>
		[EnumMember]
		TMExceededFieldNameLimit, 
		/// <summary>
		/// Exceeded maximum picklist value name length 
		/// </summary>
		[EnumMember]
		TMExceededPicklistValueNameLimit, 
		/// <summary>
		/// Copyright string too long 
		/// </summary>
		[EnumMember]
		TMExceededCopyrightFieldLimit, 
		/// <summary>
		/// Description field text too long 
		/// </summary>
		[EnumMember]
		TMExceededDescriptionFieldLimit, 
		/// <summary>
		/// Text value too long 
		/// </summary>
		[EnumMember]
		TMExceededTextFieldValueLimit, 
		/// <summary>
		/// Generic operation failed because TM already exists 
		/// </summary>
		[EnumMember]
		TMAlreadyExists, 
		/// <summary>
		/// TU data does not conform to expected type structure for a particular field, eg setting a Number when the expected type is PickList
		/// </summary>
		[EnumMember]
		DAFieldTypesInconsistent, 
		/// <summary>
		/// Attempt to get different source language
		/// </summary>
		[EnumMember]
		InvalidTMSourceLanguage, 
		/// <summary>
		/// Attempt to get different target language 
		/// </summary>
		[EnumMember]
		InvalidTMTargetLanguage, 
		/// <summary>
		/// The translation unit is not in the TM
		/// </summary>
		[EnumMember]
		DATUNotInTM,
		/// <summary>
		/// Invalid segment after deserialization
		/// </summary>
		[EnumMember]
		DAInvalidSegmentAfterDeserialization, 
		/// <summary>
		/// A duplicate key was encountered when inserting a key into an index 
		/// </summary>
		[EnumMember]
		DAIndexDuplicateKey, 
		/// <summary>
		/// Iterator buffer specified is smaller than minimum 
		/// </summary>
		[EnumMember]
		TMInvalidIteratorSize,
		/// <summary>
		/// The cascade codes from here to TMIncompatibleFieldTypes form one run. Their numbers are
		/// implicit, so the run has to stay in this order.
		/// </summary>
		[EnumMember]
		TMUndefinedCascadeElement, 
		/// <summary>
		/// A code sent as a name and read back by a consumer that lacks the member fails to
		/// deserialize. Removing a member is therefore a breaking change as well.
		/// </summary>
		[EnumMember]
		TMUninitializedCascadeElement, 
		/// <summary>
		/// Implicit numbering means this value equals its index within ErrorCode, counting OK as 0.
		/// </summary>
		[EnumMember]
		TMUndefinedTMInCascade, 
		/// <summary>
		/// Keep the undefined/uninitialized pairs in their present order. Swapping two adjacent
		/// members exchanges their numbers.
		/// </summary>
		[EnumMember]
		TMUninitializedTMInCascade, 
		/// <summary>
		/// This is positional like the rest: its value is one more than TMUninitializedTMInCascade.
		/// </summary>
		[EnumMember]
		TMCannotInitializeTMInCascade, 
		/// <summary>
		/// This is positional like the rest: its value is one more than
		/// TMCannotInitializeTMInCascade.
		/// </summary>
		[EnumMember]
		TMIncompatibleTMLanguageDirectionInCascade, 
		/// <summary>
		/// This is positional like the rest. Members placed after it, starting with
		/// TMInvalidSortSpecification, take the following numbers.
		/// </summary>
		[EnumMember]
		TMIncompatibleFieldTypes,
		/// <summary>
		/// Invalid sorting specification passed to an iterator 
		/// </summary>
		[EnumMember]
		TMInvalidSortSpecification,
		/// <summary>
		/// Attempt to query a cascade which has no TMs 
		/// </summary>
		[EnumMember]
		TMNoTMOpen,
		/// <summary>
		/// Attempt to add field that already exists 
		/// </summary>
		[EnumMember]
		TMFieldAlreadyExists, 
		/// <summary>
		/// Attempt to add picklist value that already exists 
		/// </summary>
		[EnumMember]
		TMPicklistValueAlreadyExists, 
		/// <summary>
		/// Attempt to create a resource that already exists on disk 
		/// </summary>
		[EnumMember]
		TMResourceAlreadyExists, 
		/// <summary>
		/// Attempt to open a resource that does not exist on disk
		/// </summary>
		[EnumMember]
		TMResourceDoesNotExist,
		/// <summary>
		/// Attempt to overwrite the source language and change TM source
		/// </summary>
		[EnumMember]
		TMSourceLanguageMismatch,
		/// <summary>
		/// Attempt to overwrite the target language and change TM target
		/// </summary>
		[EnumMember]
		TMTargetLanguageMismatch, 
		/// <summary>
		/// Attempt to modify the ExactSearchOnly flag, which is not mutable 
		/// </summary>
		[EnumMember]
		TMCannotModifyExactSearchOnlyFlag, 
		/// <summary>
		/// Systems error - invalid search mode specification. 
		/// </summary>
		[EnumMember]
		TMSearchModeNotSupported, 
		/// <summary>
		/// Attempt to toggle full text search flag on a TM that does not support this feature. 
		/// </summary>
		[EnumMember]
		TMCannotModifyFullTextSearchFlag, 
		/// <summary>
		/// Attempt to enable or disable fuzzy indices, which is not supported. 
		/// </summary>
		[EnumMember]
		TMCannotModifyFuzzyIndices,
		/// <summary>
		/// Attempt to source a field from a non-existent field when importing TM data. 
		/// </summary>
		[EnumMember]
		TMImportFieldNotExists,
		/// <summary>
		/// Attempt to import or export two fields with different types
		/// </summary>
		[EnumMember]
		TMImportIncompatibleFieldTypes,
		/// <summary>
		/// Translation unit limit exceeded 
		/// </summary>
		[EnumMember]
		TMTULimitExceeded,
		/// <summary>
		/// Source segment limit exceeded 
		/// </summary>
		[EnumMember]
		TMTUSourceSegmentSizeLimitExceeded,
		/// <summary>
		/// Target segment limit exceeded
		/// </summary>
		[EnumMember]
		TMTUTargetSegmentSizeLimitExceeded,
		/// <summary>
		/// Source segment tag count limit exceeded
		/// </summary>
		[EnumMember]
		TMTUSourceSegmentNestedTagCountLimitExceeded,
		/// <summary>
		/// Target segment tag count limit exceeded
		/// </summary>
		[EnumMember]
		TMTUTargetSegmentNestedTagCountLimitExceeded,
		/// <summary>
		/// User data field limit exceeded 
		/// </summary>
		[EnumMember]
		TMTUFieldLimitExceeded,
		/// <summary>
		/// User data field picklist value limit exceeded 
		/// </summary>
		[EnumMember]
		TMTUFieldPicklistValueLimitExceeded,
		/// <summary>
		/// Translation unit is considered duplicate and by default refused by the TM because of configured duplicate detection strategy 
		/// </summary>
		[EnumMember]
		TMTUDuplicate,
		/// <summary>
		/// Attempt to create a TM resource that already exists on disk 
		/// </summary>
		[EnumMember]
		StorageTMAlreadyExists, 
		/// <summary>
		/// Database schema does not exist. 
		/// </summary>
		[EnumMember]
		StorageSchemaDoesntExist, 
		/// <summary>
		/// Attempt to create already existing schema. 
		/// </summary>
		[EnumMember]
		StorageSchemaAlreadyExists, 
		/// <summary>
		/// Added picklist value already exists. 
		/// </summary>
		[EnumMember]
		StoragePicklistValueAlreadyExists,
		/// <summary>
		/// Incompatible or invalid attribute type when adding / modifying TM field. 
		/// </summary>
		[EnumMember]
		StorageIncompatibleAttributeType,
		/// <summary>
		/// Storage operation can't find a field. 
		/// </summary>
		[EnumMember]
		StorageFieldNotFound, 
		/// <summary>
		/// Storage layer field already exists. 
		/// </summary>
		[EnumMember]
		StorageFieldAlreadyExists, 
		/// <summary>
		/// A required layer database parameter was not found. 
		/// </summary>
		[EnumMember]
		StorageParameterNotFound, 
		/// <summary>
		/// Cannot find storage data file. 
		/// </summary>
		[EnumMember]
		StorageDataFileNotFound,
		/// <summary>
		/// Outdated and newer storage versions have separate codes, so callers can tell which side
		/// is behind. Both are positional, so keep them adjacent and in this order.
		/// </summary>
		[EnumMember]
		StorageVersionDataOutdated,
		/// <summary>
		/// Version info table contains more recent version. 
		/// </summary>
		[EnumMember]
		StorageVersionDataNewer,
		/// <summary>
		/// Unknown TMX version attribute. 
		/// </summary>
		[EnumMember]
		TMXUnknownVersion, 
		/// <summary>
		/// Unexpected attempt to close a segment when no segment is open. 
		/// </summary>
		[EnumMember]
		TMXNoSegmentOpen, 
		/// <summary>
		/// Unexpected TMX version attribute. 
		/// </summary>
		[EnumMember]
		TMXUnknownTMXAttribute, 
		/// <summary>
		/// Required TMX version attribute missing 
		/// </summary>
		[EnumMember]
		TMXMissingVersion,
		/// <summary>
		/// Cannot append paired tag data to &lt;tuv&gt; element 
		/// </summary>
		[EnumMember]
		TMXCannotAddTagData,
		/// <summary>
		/// Unexpected internal parser error 
		/// </summary>
		[EnumMember]
		TMXInternalParserError,
		/// <summary>
		/// Unexpected TMX input data. This is our assertion. TMX body could be incorrectly parsed, etc... Not a user error. 
		/// </summary>
		[EnumMember]
		TMXUnexpectedInputData,
		/// <summary>
		/// Cannot correctly determine language direction. 
		/// </summary>
		[EnumMember]
		TMXCannotDetermineLanguageDirection, 
		/// <summary>
		/// An error in the stemming rule. See the SystemFaultMessage for details. 
		/// </summary>
		[EnumMember]
		StemmerErrorInStemmingRule,
		/// <summary>
		/// An invalid numeric format string has been supplied to the tokenizer. 
		/// </summary>
		[EnumMember]
		TokenizerInvalidNumericFormat,
		/// <summary>
		/// A character set string has been supplied to the tokenizer that cannot be parsed. 
		/// </summary>
		[EnumMember]
		TokenizerInvalidCharacterSet,
		/// <summary>
		/// No region-specific language could be found as a suitable distance measure when calulcating the effective TU distance. 
		/// <seealso cref="M:Garletor.LanguagePlatform.Core.LanguageUtils.GetSuitableLanguageDistance(System.Collections.Generic.IDictionary{System.Globalization.CultureInfo,System.Int32},System.Globalization.CultureInfo)" />
		/// </summary>
		[EnumMember]
		NoRegionSpecificLanguageFound,
		/// <summary>
		/// An error occurred parsing the filter expression. 
		/// </summary>
		[EnumMember]
		ErrorInFilterExpression,
		/// <summary>
		/// Unbalanced parenthesis in the filter expression. 
		/// </summary>
		[EnumMember]
		ErrorFilterUnbalancedParenthesis,
		/// <summary>
		/// A field name was expected. 
		/// </summary>
		[EnumMember]
		ErrorFilterExpectFieldName,
		/// <summary>
		/// An invalid or non-existent field name was used. 
		/// </summary>
		[EnumMember]
		ErrorFilterInvalidFieldName,
		/// <summary>
		/// No correct name fiflter expression was specified. 
		/// </summary>
		[EnumMember]
		ErrorFilterEmptyFieldName, 
		/// <summary>
		/// The field is not known then filter would be transformed. 
		/// </summary>
		[EnumMember]
		ErrorFilterUnknownField,
		/// <summary>
		/// Premature end of filter expression.
		/// </summary>
		[EnumMember]
		ErrorFilterPrematureEndOfInput,
		/// <summary>
		/// An operator was expected. 
		/// </summary>
		[EnumMember]
		ErrorFilterOperatorExpected,
		/// <summary>
		/// A picklist value name was used on a non-picklist field.
		/// </summary>
		[EnumMember]
		ErrorFilterNotAPicklistField,
		/// <summary>
		/// Picklist label not found. 
		/// </summary>
		[EnumMember]
		ErrorFilterPicklistItemNotFound,
		/// <summary>
		/// Double quotes around name expected
		/// </summary>
		[EnumMember]
		ErrorFilterFieldNameNotSurroundedByDoubleQuotes,
		/// <summary>
		/// Multiple values not bracketed
		/// </summary>
		[EnumMember]
		ErrorFilterMultipleValuesNotBracketed, 
		/// <summary>
		/// Multi-value field not bracketed
		/// </summary>
		[EnumMember]
		ErrorFilterMultivalueFieldNotBracketed, 
		/// <summary>
		/// Number field requires an integer value
		/// </summary>
		[EnumMember]
		ErrorFilterFieldRequiresIntegerValue,
		/// <summary>
		/// String field value must be surrounded by double quotes
		/// </summary>
		[EnumMember]
		ErrorFilterValueNotSurroundedByDoubleQuotes,
		/// <summary>
		/// Date and Time field value could not be parsed
		/// </summary>
		[EnumMember]
		ErrorFilterCannotParseDate,
		/// <summary>
		/// Trailing backslash character in filter which would cause erroneous behaviour 
		/// </summary>
		[EnumMember]
		ErrorFilterTrailingBackslash, 
		/// <summary>
		/// An illegal input symbol was found in the filter expression. 
		/// </summary>
		[EnumMember]
		ErrorFilterIllegalInputSymbol,
		/// <summary>
		/// Some junk has been found at the end of the filter expression. 
		/// </summary>
		[EnumMember]
		ErrorFilterTrailingJunk, 
		/// <summary>
		/// Filter does not match a TU. 
		/// </summary>
		[EnumMember]
		FilterMismatch,
		/// <summary>
		/// TM does not exist. 
		/// </summary>
		[EnumMember]
		TMToolsNoTM, 
		/// <summary>
		/// The file header cannot be retrieved. 
		/// </summary>
		[EnumMember]
		TMToolsNoFileHeader,
		/// <summary>
		/// The provided TM's language pair doesn't fit the active document. 
		/// </summary>
		[EnumMember]
		TMToolsIncompatibleLanguagesBetweenDocumentAndTM,
		/// <summary>
		/// Silent something is wrong inside. 
		/// </summary>
		[EnumMember]
		InternalError, 
		/// <summary>
		/// Corrupted data inside the image storage. 
		/// </summary>
		[EnumMember]
		CorruptData, 
		/// <summary>
		/// Inconsistent data inside the image storage. 
		/// </summary>
		[EnumMember]
		InconsistentData,
		/// <summary>
		/// TranslationMemoryAccessorPool or its children failed to initialize the dependency injection container. 
		/// </summary>
		[EnumMember]
		CannotInitializeSpring,
		/// <summary>
		/// TranslationMemoryAccessorPool or its children failed to initialize the FilterManager. 
		/// </summary>
		[EnumMember]
		CannotInitializeFilterManager,
		/// <summary>
		/// This operation is not valid at the moment. 
		/// </summary>
		[EnumMember]
		InvalidOperation,
		/// <summary>
		/// TM has been opened as read-only and can not be modified.
		/// </summary>
		[EnumMember]
		ReadonlyResource,
		/// <summary>
		/// A component that we should have found embedded in our public release is not available. This is considered a fatal setup error. 
		/// </summary>
		[EnumMember]
		EmbeddedResourceNotFound, 
		/// <summary>
		/// Resource is offline.
		/// </summary>
		[EnumMember]
		ResourceNotAvailable,
		/// <summary>
		/// A component that is required is missing. 
		/// </summary>
		[EnumMember]
		DataComponentMissing,
		/// <summary>
		/// A component that is required is installed in the wrong version. 
		/// </summary>
		[EnumMember]
		DataComponentIncompatible,
		/// <summary>
		/// A data component that needs to be used is not currently open. 
		/// </summary>
		[EnumMember]
		DataComponentNotOpen,
		/// <summary>
		/// A data component that needs to be used is already open. 
		/// </summary>
		[EnumMember]
		DataComponentAlreadyInUse,
		/// <summary>
		/// The segment is not tokenized. 
		/// </summary>
		[EnumMember]
		SegmentNotTokenized,
		/// <summary>
		/// Tag count limit exceeded. 
		/// </summary>
		[EnumMember]
		TagCountLimitExceeded,
		/// <summary>
		/// The value is implicit and positional, so it follows TagCountLimitExceeded by one. Keep
		/// its place among the file-content codes.
		/// </summary>
		[EnumMember]
		NoTranslatableContentInFile,
		/// <summary>
		/// The file does not have any content. It may be empty or have a bad format. 
		/// </summary>
		[EnumMember]
		NoContentInFile,
		/// <summary>
		/// The format of the document is wrong or the content is not allowed. 
		/// </summary>
		[EnumMember]
		UnexpectedDocumentContent,
		/// <summary>
		/// A required language resource file could not be found.
		/// </summary>
		[EnumMember]
		LanguageResourceFileNotFound,
		/// <summary>
		/// A language resource file is invalid and cannot be loaded. 
		/// </summary>
		[EnumMember]
		InvalidLanguageResourceFile,
		/// <summary>
		/// A language resource file contains data that is not valid, such as duplicate keys.
		/// </summary>
		[EnumMember]
		CorruptDataInResourceFile,
		/// <summary>
		/// The value is implicit and positional. Inserting a member before it also renumbers all
		/// the edit-script and SQLite codes that follow.
		/// </summary>
		[EnumMember]
		XmlError,
		/// <summary>
		/// No search patters have been specified in the edit script. 
		/// See <see cref="P:Garletor.LanguagePlatform.Core.EditScripts.EditScript.SearchPattern" />
		///. 
		/// </summary>
		[EnumMember]
		EditScriptEmptySearchPattern,
		/// <summary>
		/// No field names have been specified in an edit item.
		/// </summary>
		[EnumMember]
		EditScriptEmptyFieldName,
		/// <summary>
		/// An attempt has been made to modify a system field. System fields can never be modified with edit scripts. 
		/// </summary>
		[EnumMember]
		EditScriptSystemField,
		/// <summary>
		/// Incompatible field value types have been used in the edit script. 
		/// </summary>
		[EnumMember]
		EditScriptIncompatibleFieldValueTypes,
		/// <summary>
		/// The value of the current operation is prohibited. 
		/// </summary>
		[EnumMember]
		EditScriptInvalidValue,
		/// <summary>
		/// Field type is incompatible. 
		/// </summary>
		[EnumMember]
		EditScriptIncompatibleField,
		/// <summary>
		/// Operation is not supported for the type. 
		/// </summary>
		[EnumMember]
		EditScriptInvalidOperationForFieldValueType,
		/// <summary>
		/// File is unreadable or not encrypted. 
		/// </summary>
		[EnumMember]
		SQLiteNotADatabase,
		/// <summary>
		/// File may be corrupted. 
		/// </summary>
		[EnumMember]
		SQLiteCorrupt,
		/// <summary>
		/// Exceptions not handled elsewhere. 
		/// </summary>
		[EnumMember]
		SQLiteOtherError,
		/// <summary>
		/// Provided corpus factory resource is null or empty.
		/// </summary>
		[EnumMember]
		EmptyData,
		[EnumMember]
		TMHierarchyIncompatibleLanguageDirections,
		[EnumMember]
		TranslationProviderNullProvider,
		[EnumMember]
		AuthenticationFailed,
		[EnumMember]
		EngineOutdated,
		[EnumMember]
		ImportEditScriptEditingStandardField,
		[EnumMember]
		SourceTagNestingLimitExceeded,
		[EnumMember]
		TargetTagNestingLimitExceeded,
		/// <summary>
		/// Other names that callers use for codes above; not members of the data contract, so they are written as
		/// the codes they stand for.
		/// </summary>
		TranslationMemoryDoesNotExist = TMResourceDoesNotExist,
		DatabaseIsNewerThanApplication = StorageVersionDataNewer,
		DatabaseIsOutOfDate = StorageVersionDataOutdated,
		DatabaseOutdated = StorageVersionDataOutdated,
		FieldsLimitExceeded = TMTUFieldLimitExceeded,
		PicklistValuesLimitExceeded = TMTUFieldPicklistValueLimitExceeded,
		ReadOnlyTranslationMemory = ReadonlyResource,
		SourceSegmentLengthLimitExceeded = TMTUSourceSegmentSizeLimitExceeded,
		TargetSegmentLengthLimitExceeded = TMTUTargetSegmentSizeLimitExceeded,
		/// <summary>
		/// Another name for <see cref="OK"/>, which the match repair compares with; not a member of the
		/// data contract, so it is written as OK.
		/// </summary>
		Success = OK,
		/// <summary>
		/// Names the cloud provider uses: no error (same as <see cref="OK"/>) and a failed operation (a system error).
		/// </summary>
		NoError = OK,
		OPERATION_FAILED = System
	}
}
