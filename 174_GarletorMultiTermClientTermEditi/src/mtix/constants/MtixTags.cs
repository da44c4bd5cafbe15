/*
 * Gives the element, attribute and type names of the MTIX entry and schema markup as shared
 * constants, so code that matches or writes tags compares against one spelling instead of
 * repeating literals.
 */
namespace Garletor.MultiTerm.Client.TermEditing.mtix.constants
{
	public class MtixTags
	{
		public const string ATTRIBUTE_TYPE = "AttributeType";
		public const string CONCEPT_TAG = "concept";
		public const string CONCEPTGRP_TAG = "conceptGrp";
		public const string DEFAULT_VALUE_ATTRIBUTE = "default";
		public const string DESCRIPGRP_TAG = "descripGrp";
		public const string DESCRIP_TAG = "descrip";
		public const string ELEMENT_TYPE = "ElementType";
		public const string ID_ATTRIBUTE = "ID";
		public const string LANGUAGEGRP_TAG = "languageGrp";
		public const string LANGUAGE_TAG = "language";
		public const string LEVEL_TAG = "Level";
		/// <summary>
		/// Mandatory and multiple settings are carried by the minOccurs and maxOccurs attribute
		/// names, not by attributes named after the settings.
		/// </summary>
		public const string MANDATORY_ATTRIBUTE = "minOccurs";
		public const string MULTIPLE_ATTRIBUTE = "maxOccurs";
		public const string NAME_ATTRIBUTE = "name";
		public const string OCCURENCES_TAG = "Occurences";
		public const string READONLY_ATTRIBUTE = "readOnly";
		public const string HISTORY_ATTRIBUTE = "history";
		public const string SYSTEM_TAG = "system";
		public const string TERMGRP_TAG = "termGrp";
		public const string TERM_TAG = "term";
		public const string TRANSACGRP_TAG = "transacGrp";
		public const string TRANSAC_TAG = "transac";
		public const string DATE_TAG = "date";
		public const string TYPE_ATTRIBUTE = "type";
		public const string LANG_ATTRIBUTE = "lang";
		public const string VALUES_ATTRIBUTE = "values";
		public const string ENTRY_CLASS = "entryClass";
		public const string XREF = "xref";
		/// <summary>
		/// The three link attribute names begin with a capital letter, unlike most attribute names
		/// here; matches against them must keep that case.
		/// </summary>
		public const string TLINK_ATTRIBUTE = "Tlink";
		public const string ULINK_ATTRIBUTE = "Ulink";
		public const string CLINK_ATTRIBUTE = "Clink";
		
		/// <summary>
		/// A single space character, not a tag or attribute name.
		/// </summary>
		public const string SPACE_ELEMENT = " ";
		public const string MULTIMEDIA_ATTRIBUTE = "multimedia";
	}
}
