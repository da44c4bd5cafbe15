/*
 * Connects a script-driven term editor to the entry model: string or integer ids coming from the
 * page are turned into persistence levels by global id, checked against definition and read-only
 * rules, and then passed to the base controller, the script controller or the edit connector.
 * Failures are reported through handleException rather than thrown back to the caller, and most
 * entry points then return null, -1 or false. Cross-reference, hyperlink and concept-link edits
 * share state: an activate call stores the surrounding text, and the later add call copies it into
 * the new link. initJsController must run before createEditConnector or any activate call, because
 * both read _jsController.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util;

using Garletor.MultiTerm.Client.TermEditing.mtix;
using Garletor.MultiTerm.Client.TermEditing.mtix.io;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.definition;

using Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit;

namespace Garletor.MultiTerm.Client.TermEditing.mtixedit
{
	/// <summary> This class is responsible for interaction between user and mtix model.
	/// Contains functionality for:
	///
	/// loading term XML document
	/// getting available members for concept
	/// adding new nodes
	/// exchange nodes
	/// modifying elements
	/// removing nodes
	/// searching
	/// 
	/// </summary>
	 public class EditController:AbstractEditController
	{
		/// <summary>
		/// Character before the search term that indicates that only
		/// exact matches are wanted.
		/// </summary>
		private const string EXACT_SEARCH_PREFIX = "!";
		
		/// <summary>
		/// Text around the link being edited, set by each activate*Edit call and copied into the
		/// Xref, Href or Clink built by the next add call; both stay null until an activate call
		/// runs.
		/// </summary>
		private string before_text;
		private string after_text;
		
		// parameter names
		private const string PATH_PARAMETER = "path";
		private const string SESSION_ID_PARAMETER = "sessionId";
		
		// json types
		private const string JSON_INDEX_TYPE = "menuIndexClass";
		/// <summary>
		/// Type tags sent with each menu entry so the script side can tell index, term and field
		/// entries apart.
		/// </summary>
		private const string JSON_TERM_TYPE = "menuTermClass";
		private const string JSON_FIELD_TYPE = "menuFieldClass";
		
		// avail children level type
		private const string FULL_MENU_LEVEL = "fullMenuLevel";
		/// <summary>
		/// Filters accepted by getAvailableChildren(string, string): full keeps every entry, index
		/// keeps Index levels only, description keeps Field levels only.
		/// </summary>
		private const string INDEX_MENU_LEVEL = "indexMenuLevel";
		private const string DESCRIPTION_MENU_LEVEL = "descriptionMenuLevel";
		/// <summary>
		/// Compared with a level's Name to detect the entry level in getAvailableChildren.
		/// </summary>
		private const string ENTRY_LEVEL = "Entry";
		
		/// <summary>
		/// java script interface
		/// </summary>
		private JsController _jsController;

		/// <summary>
		/// Constructor for EditController.
		/// </summary>
		/// <param name="scriptInvoker">Script invoker.</param>
		public EditController (ScriptInvoker scriptInvoker): base(scriptInvoker)
		{
		}
		
		///<summary>
		/// Activates the input control of the level identified by id
		///</summary>
        public virtual void activateInputControl(string id)
		{
			// No value is passed, so the script controller gets null for the initial value.
			activateInputControl(getPersistanceLevelFromId(id), null);
		}

        public virtual void activateInputControl(string id, string value)
		{
			activateInputControl(getPersistanceLevelFromId(id), value);
		}
		
		/// <summary>
		/// Activate input control.
		/// </summary>
		/// <param name="level">Level.</param>
		/// <param name="value">Value.</param>
        public override void activateInputControl (PersistanceLevel level, string value)
		{
			// Entry classes can only be edited when the definition allows changing them; otherwise
			// a message is shown and nothing is activated.
			if (level is EntryClass && !MtixDefinition.ChangeEntryClass) {
				handleException (StringResources.EditController_1);
				return;
			}

			// Direct children of the root entry level are blocked when entry-level writing is
			// disabled.
			PersistanceLevel parentLevel = (PersistanceLevel)level.ParentLevel;
			if (parentLevel == EntryLevel && !MtixDefinition.EntryLevelWrite) {
				handleException (StringResources.EditController_8);
				return;
			}

			try {
				// Both the level and its schema tag are checked; either being read-only throws
				// before the script controller is asked to activate the control.
				if (level.ReadOnly) {
					throw new ReadOnlyException();
				}
				if (level.SchemaTag.ReadOnly) {
					throw new ReadOnlyException();
				}

				_jsController.activateInputControl (level, value);
			}
			catch (DrarovexException e) {
				handleException (e);
			}
		}

        /// <summary>
		/// Actives the xref edit. Identified by id.
		/// </summary>
		/// <param name="id">Id of element.</param>
		/// <param name="xrefIndex">Index of xref inside element.</param>
		/// <param name="beforeText">Before text.</param>
		/// <param name="afterText">After text.</param>
        public virtual void activateXrefEdit (int id, int xrefIndex, string beforeText, string afterText)
		{
			activateXrefEdit (id.ToString(), xrefIndex.ToString(), beforeText, afterText);
		}

		/// <summary>
		/// Actives the xref edit, identified by id.
		/// </summary>
		/// <param name="id">Id.</param>
		/// <param name="xrefIndex">Xref index.</param>
		/// <param name="beforeText">Before text.</param>
		/// <param name="afterText">After text.</param>
        public virtual void activateXrefEdit (string id, string xrefIndex, string beforeText, string afterText)
		{
			// Convert.ToInt32 throws FormatException for a non-numeric index, and it is not caught
			// here.
			activateXrefEdit (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefIndex), beforeText, afterText);
		}

		/// <summary>
		/// Actives the xref edit. Identified by persistanceLevel.
		/// </summary>
		/// <param name="persistanceLevel">Persistance level.</param>
		/// <param name="xrefIndex">Xref index.</param>
		/// <param name="beforeText">Before text.</param>
		/// <param name="afterText">After text.</param>
        public virtual void activateXrefEdit (PersistanceLevel persistanceLevel, int xrefIndex, string beforeText, string afterText)
		{
			// The stored texts are read later by addXref; calling addXref without this step uses
			// whatever an earlier activate call left behind.
			before_text = beforeText;
			after_text = afterText;
			_jsController.activateXrefEdit (persistanceLevel, xrefIndex);
		}

		/// <summary> This method activate Clink edit mode. 
		/// </summary>
		/// <param name="id">Id.</param>
		/// <param name="xrefIndex">Index of Xref.</param>
		/// <param name="beforeText">Text before link.</param>
		/// <param name="afterText">Text after link.</param>
        public virtual void activateClinkEdit (int id, int xrefIndex, string beforeText, string afterText)
		{
			activateClinkEdit (id.ToString(), xrefIndex.ToString(), beforeText, afterText);
		}

		/// <summary>
		/// Actives the clink edit, identified by id.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="xrefIndex">Xref index.</param>
		/// <param name="beforeText">Before text.</param>
		/// <param name="afterText">After text.</param>
        public virtual void activateClinkEdit (string id, string xrefIndex, string beforeText, string afterText)
		{
			activateClinkEdit (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefIndex), beforeText, afterText);
		}

		/// <summary>
		/// Actives the clink edit, identified by persistance level.
		/// </summary>
		/// <param name="persistanceLevel">Persistance level.</param>
		/// <param name="xrefIndex">Xref index.</param>
		/// <param name="beforeText">Before text.</param>
		/// <param name="afterText">After text.</param>
        public virtual void activateClinkEdit (PersistanceLevel persistanceLevel, int xrefIndex, string beforeText, string afterText)
		{
			// Stored for the following addClink call, in the same way as for xrefs.
			before_text = beforeText;
			after_text = afterText;
			_jsController.activateClinkEdit (persistanceLevel, xrefIndex);
		}
		
		/// <summary> This method activate hyperlink edit mode.
		/// </summary>
		/// <param name="id">Id.</param>
		/// <param name="hrefIndex">Index of Href.</param>
		/// <param name="beforeText">Text before href.</param>
		/// <param name="afterText">Text after href.</param>
        public virtual void activateHrefEdit (int id, int hrefIndex, string beforeText, string afterText)
		{
			activateHrefEdit (id.ToString(), hrefIndex.ToString(), beforeText, afterText);
		}

		/// <summary>
		/// Actives the href edit. Identified by id.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="hrefIndex">Href index.</param>
		/// <param name="beforeText">Before text.</param>
		/// <param name="afterText">After text.</param>
        public virtual void activateHrefEdit (string id, string hrefIndex, string beforeText, string afterText)
		{
			activateHrefEdit (getPersistanceLevelFromId (id), Convert.ToInt32 (hrefIndex), beforeText, afterText);
		}

		/// <summary>
		/// Actives the href edit. Identified by persistance level.
		/// </summary>
		/// <param name="persistanceLevel">Persistance level.</param>
		/// <param name="hrefIndex">Href index.</param>
		/// <param name="beforeText">Before text.</param>
		/// <param name="afterText">After text.</param>
        public virtual void activateHrefEdit (PersistanceLevel persistanceLevel, int hrefIndex, string beforeText, string afterText)
		{
			// Stored for the following addHref call.
			before_text = beforeText;
			after_text = afterText;
			_jsController.activateHrefEdit (persistanceLevel, hrefIndex);
		}

		public virtual int addLevel (string index)
		{
			return addLevel (Convert.ToInt32 (index));
		}

        public virtual int addLevel (int index)
		{
			return addLevelInternal (index);
		}

		private int addLevelInternal (int index)
		{
			// Index names listed as bidirectional write indexes get the Bidi flag, and multimedia
			// fields are marked as such. A null result passes both type tests, because `is` is
			// false for null, so it reaches the -1 return.
			PersistanceLevel newLevel = addPersistanceLevel (index);
			if (newLevel is Index) {
				Index newIndex = (Index)newLevel;
				if (BidiWriteIndexes.Contains (newIndex.Name)) {
					newIndex.Bidi = true;
				}
			} else if (newLevel is MultimediaField) {
				MultimediaField multimediaField = (MultimediaField)newLevel;
				multimediaField.setMultimediaFlag ();
			}
			if (newLevel == null) {
				return -1;
			}
			// Example: a new term whose GlobalId is 42 returns 42, and the script side uses that
			// number as the id in later calls.
			return newLevel.GlobalId;
		}

        public virtual void addXref (int id, int xrefId, string xrefText, string sourceIndex, string term)
		{
			addXref (id.ToString(), xrefId.ToString(), xrefText, sourceIndex, term);
		}

        public virtual void addXref (string id, string xrefId, string xrefText, string sourceIndex, string term)
		{
			addXref (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefId), xrefText, sourceIndex, term);
		}

		private string formatTerm (string term)
		{
			// Percent-encodes characters in the term. "%" is replaced first, so the "%" signs
			// added by the later replacements are not encoded a second time. Example: "a+b:50%"
			// becomes "a%2Bb%3A50%25".
			if (term.IndexOf ("%", StringComparison.Ordinal) != -1) {
				term = term.Replace ("%", "%25");
			}

			// The pound sign and the not sign are written with their single-byte codes, %A3 and
			// %AC, and not with multi-byte sequences.
			if (term.IndexOf ("\u00a3", StringComparison.Ordinal) != -1) {
				term = term.Replace ("\u00a3", "%A3");
			}

			if (term.IndexOf ("+", StringComparison.Ordinal) != -1) {
				term = term.Replace ("+", "%2B");
			}

			if (term.IndexOf (":", StringComparison.Ordinal) != -1) {
				term = term.Replace (":", "%3A");
			}

			if (term.IndexOf ("[", StringComparison.Ordinal) != -1) {
				term = term.Replace ("[", "%5B");
			}

			if (term.IndexOf ("]", StringComparison.Ordinal) != -1) {
				term = term.Replace ("]", "%5D");
			}

			if (term.IndexOf ("\u00ac", StringComparison.Ordinal) != -1) {
				term = term.Replace ("\u00ac", "%AC");
			}

			if (term.IndexOf ("`", StringComparison.Ordinal) != -1) {
				term = term.Replace ("`", "%60");
			}

			if (term.IndexOf ("|", StringComparison.Ordinal) != -1) {
				term = term.Replace ("|", "%7C");
			}

			return term;
		}

		private string formatText (string text)
		{
			// Turns four HTML entities back into plain characters, so "&lt;b&gt;" becomes "<b>";
			// other entities stay as they are.
			if (text.IndexOf ("&amp;", StringComparison.Ordinal) != -1) {
				text = text.Replace ("&amp;", "&");
			}
			if (text.IndexOf ("&quot;", StringComparison.Ordinal) != -1) {
				text = text.Replace ("&quot;", "\"");
			}
			if (text.IndexOf ("&lt;", StringComparison.Ordinal) != -1) {
				text = text.Replace ("&lt;", "<");
			}
			if (text.IndexOf ("&gt;", StringComparison.Ordinal) != -1) {
				text = text.Replace ("&gt;", ">");
			}

			return text;
		}

        public virtual void addXref (PersistanceLevel level, int xrefId, string xrefText, string sourceIndex, string term)
		{
			//build xref
			TextField textField = (TextField)level;

			// The term is percent-encoded, while the visible text only has its entities decoded.
			term = formatTerm (term);

			Xref xref = new Xref ();
			xref.Index = sourceIndex;
			xref.Term = term;

			xrefText = formatText (xrefText);
			xref.Value = xrefText;
			xref.AfterText = after_text;
			xref.BeforeText = before_text;

			try {
				// An xrefId of -1 means append a new link; any other value replaces the link at
				// that position in the field.
				if (xrefId == -1)
					textField.addXref (xref);
				else
					textField.modifyXref (xrefId, xref);				
			}
			catch (NoXrefSupportException e) {
				// Both the field's lack of link support and link errors are reported through
				// handleException instead of being thrown.
				handleException (e);
			}
			catch (XrefException e) {
				handleException (e);
			}
		}

        public virtual void addHref(int id, int xrefId, string xrefText, string link)
		{
			addHref (id.ToString(), xrefId.ToString(), xrefText, link);
		}

        public virtual void addHref(string id, string xrefId, string xrefText, string link)
		{
			addHref (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefId), xrefText, link);
		}

        /// <summary>
        /// Builds an Href the same way addXref builds an Xref, except that the link is stored as
        /// given, with no percent-encoding.
        /// </summary>
        public virtual void addHref(PersistanceLevel level, int xrefId, string xrefText, string link)
		{
			//build href
			TextField textField = (TextField)level;

			Href href = new Href ();
			href.Link = link;

			xrefText = formatText (xrefText);
			href.Value = xrefText;
			href.AfterText = after_text;
			href.BeforeText = before_text;

			try {
				// -1 adds a new hyperlink; any other number modifies the existing one at that
				// position.
				if (xrefId == -1)
					textField.addHref (href);
				else
					textField.modifyHref (xrefId, href);
			}
			catch (NoXrefSupportException e) {
				handleException (e);
			}
			catch (XrefException e) {
				handleException (e);
			}
		}

        public virtual void addClink (int id, int xrefId, string xrefText, string entryId)
		{
			addClink (id.ToString(), xrefId.ToString(), xrefText, entryId);
		}

        public virtual void addClink (string id, string xrefId, string xrefText, string entryId)
		{
			addClink (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefId), xrefText, entryId);
		}

        public virtual void addClink (PersistanceLevel level, int xrefId, string xrefText, string entryId)
		{
			//build clink
			TextField textField = (TextField)level;

			// The entry id must parse as an integer. The parsed value is thrown away, and only the
			// original string is stored as the link.
			Clink clink = new Clink ();
			try {
				Convert.ToInt32 (entryId);
				clink.Link = entryId;

				xrefText = formatText (xrefText);
				clink.Value = xrefText;
				clink.AfterText = after_text;
				clink.BeforeText = before_text;

				try {
					if (xrefId == -1)
						textField.addClink (clink);
					else
						textField.modifyClink (xrefId, clink);
				}
				catch (NoXrefSupportException e) {
					handleException (e);
				}
				catch (XrefException e) {
					handleException (e);
				}
			}
			catch (Exception) {
				handleException (StringResources.EditController_6);
			}
		}

        public virtual IList getAvailableChildren(string parentPersistanceLevelId)
		{
			PersistanceLevel parentPersistanceLevel = getPersistanceLevelFromId (parentPersistanceLevelId);
			// On the entry level, a read-only structure returns null without a message, while any
			// other level reports the read-only case. Both branches use the full menu when the
			// structure is writable.
			if (parentPersistanceLevel.Name.Equals (ENTRY_LEVEL)) {
				if (!MtixDefinition.EntryLevelWrite) {
					handleException (StringResources.EditController_9);
					return null;
				}
				if (!isReadOnlyStructure (parentPersistanceLevel)) {
					return getAvailableChildren (parentPersistanceLevelId, FULL_MENU_LEVEL);
				}
			} else {
				if (!isReadOnlyStructure (parentPersistanceLevel)) {
					return getAvailableChildren (parentPersistanceLevelId, FULL_MENU_LEVEL);
				}
				handleException (StringResources.EditController_10);
				return null;
			}
			return null;
		}

        public virtual IList getIndexLevelAvailableChildren(string parentPersistanceLevelId)
		{
			return getAvailableChildren (parentPersistanceLevelId, INDEX_MENU_LEVEL);
		}

        public virtual IList getDescriptionLevelAvailableChildren(string parentPersistanceLevelId)
		{
			if (!MtixDefinition.EntryLevelWrite) {
				handleException (StringResources.EditController_9);
				return null;
			}
			return getAvailableChildren (parentPersistanceLevelId, DESCRIPTION_MENU_LEVEL);
		}

        public virtual IList getAvailableChildren(string parentPersistanceLevelId, string menuLevel)
		{
			// Builds the base controller's available-children list for the parent, then walks it
			// by position through getAvailablePersistanceLevel.
			IList availableChildren = getAvailableChildren (getPersistanceLevelFromId (parentPersistanceLevelId));
			IList names = new ArrayList ();
			int availableCount = availableChildren.Count;
			for (int i = 0; i < availableCount; i++) {
				PersistanceLevel availableChild = getAvailablePersistanceLevel (i);
				bool addOk = (menuLevel.Equals (INDEX_MENU_LEVEL) && availableChild is Index) || (menuLevel.Equals (DESCRIPTION_MENU_LEVEL) && availableChild is Field) || (menuLevel.Equals (FULL_MENU_LEVEL));
				if (!addOk) {
					// Removing entry i moves the next entry into slot i, so the count and i are
					// both decremented and that slot is checked again. Example: for [Field, Index]
					// with the index filter, Field is removed, Index moves to 0 and is kept.
					removeAvailablePersistanceLevel (i);
					availableCount--;
					i--;
					continue;
				}
				// The tests are not exclusive, so a level matching more than one type keeps the
				// last tag assigned; a level matching none gets the string "null".
				string jsInstanceType = "null";
				if (availableChild is Index)
					jsInstanceType = JSON_INDEX_TYPE;
				if (availableChild is Term)
					jsInstanceType = JSON_TERM_TYPE;
				if (availableChild is Field)
					jsInstanceType = JSON_FIELD_TYPE;
				names.Add (getJSONName (jsInstanceType, availableChild.Name));
			}
			return names;
		}
		
		/// <summary>
		/// Get children level counts.
		/// </summary>
		/// <param name="persistanceLevelId">Persistance level identifier.</param>		
        public virtual int getChildrenLevelCount (string persistanceLevelId)
		{
			// A null id, zero or a negative id gives 0 without a lookup; a non-numeric id throws
			// from Convert.ToInt32.
			if (persistanceLevelId != null && Convert.ToInt32 (persistanceLevelId) > 0) {
				PersistanceLevel persistanceLevel = getPersistanceLevelFromId (persistanceLevelId);
				IList availableLevels = persistanceLevel.AvailableLevels;
				return availableLevels.Count;
			}
			return 0;
		}

        public virtual IList EntryClasses {
			get { return MtixDefinition.EntryClasses; }
		}

        public virtual IList EntryClassIds {
			get { return MtixDefinition.EntryClassIds; }
		}

        public virtual IList Indexes {
			get { return MtixDefinition.Indexes; }
		}

        public virtual bool OpenFieldConfirmation {
			// Shows a confirmation every time the property is read and returns the user's answer.
			get { return handleConfirmation (StringResources.EditController_4); }
		}

        public virtual IList WriteIndexes {
			get { return MtixDefinition.WriteIndexes; }
		}

        public virtual IList BidiWriteIndexes {
			get { return MtixDefinition.BidiWriteIndexes; }
		}

        public virtual int insertTerm(string id)
		{
			// insertTerm and insertSynonym differ only in the flag, which controls whether the
			// parent's menu is always consulted and whether the new level is moved afterwards.
			return insertTerm (id, false);
		}

        public virtual int insertSynonym(string id)
		{
			return insertTerm (id, true);
		}

        public virtual bool isEditable(string persistanceLevelId)
		{
			return isEditable (getPersistanceLevelFromId (persistanceLevelId));
		}

        public virtual bool isContainsXrefs(string id)
		{
			return isContainsXrefs (getPersistanceLevelFromId (id));
		}

        public virtual bool isContainsXrefs(PersistanceLevel level)
		{
			// Only text fields can hold cross-references; their FieldSchemaTag decides, and every
			// other level returns false.
			if (level is TextField) {
				FieldSchemaTag schemaTag = (FieldSchemaTag)level.SchemaTag;
				return schemaTag.XrefEnabled;
			}
			return false;
		}

        public override bool isEditable (PersistanceLevel level)
		{
			// A level is editable only when its schema tag allows editing and is not read-only.
			// The level's own ReadOnly flag is not consulted here.
			return level.SchemaTag.Editable && !level.SchemaTag.ReadOnly;
		}

        public virtual bool isReadOnlyStructure (PersistanceLevel level)
		{
			// Walks up the parent chain: the result is true if this level or any ancestor is
			// read-only, and false once the root is passed with none found.
			if (level.ReadOnly) {
				return true;
			}
			return level.ParentLevel != null && isReadOnlyStructure ((PersistanceLevel)level.ParentLevel);
		}

        public virtual string getPath(string persistanceLevelId)
		{
			return getPath (getPersistanceLevelFromId (persistanceLevelId));
		}

        public virtual string getPath(PersistanceLevel level)
		{
			return level.Path;
		}

        public virtual string getValue(string persistanceLevelId)
		{
			// base.getValue is called directly, so an override of getValue(PersistanceLevel) in a
			// subclass is not used by this overload.
			return base.getValue (getPersistanceLevelFromId (persistanceLevelId));
		}

        public virtual void moveDown(string persistanceId)
		{
			PersistanceLevel persistanceLevel = getPersistanceLevelFromId (persistanceId);
			// Levels that are not moveable, null or the root entry level, are ignored without any
			// message.
			if (isMoveable (persistanceLevel)) {
				base.moveDown (persistanceLevel);
			}
		}

        public virtual void moveUp(string persistanceId)
		{
			PersistanceLevel persistanceLevel = getPersistanceLevelFromId (persistanceId);
			if (isMoveable (persistanceLevel)) {
				base.moveUp (persistanceLevel);
			}
		}

        public virtual void removeLevel(string persistanceLevelId)
		{
			PersistanceLevel level = getPersistanceLevelFromId (persistanceLevelId);
			// A read-only schema blocks removal except for indexes; entry classes are never
			// removed and give no message.
			if (level.SchemaTag.ReadOnly && !(level is Index)) {
				handleException (new ReadOnlyException ());
				return;
			}
			if (!(level is EntryClass)) {
				base.removeLevel (getPersistanceLevelFromId (persistanceLevelId));
			}
		}

        public virtual void removeXref (string id, string xrefIndex)
		{
			removeXref (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefIndex));
		}

        public virtual void removeXref (PersistanceLevel level, int xrefIndex)
		{
			TextField textField = (TextField)level;
			try {
				textField.removeXref (xrefIndex);
			}
			catch (NoXrefSupportException e) {
				handleException (e);
			}
			catch (XrefException e) {
				handleException (e);
			}
		}

        public virtual void removeHref (string id, string xrefIndex)
		{
			removeHref (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefIndex));
		}

        public virtual void removeHref (PersistanceLevel level, int xrefIndex)
		{
			TextField textField = (TextField)level;
			try {
				textField.removeHref (xrefIndex);
			}
			catch (NoXrefSupportException e) {
				handleException (e);
			}
			catch (XrefException e) {
				handleException (e);
			}
		}

        public virtual void removeClink (string id, string xrefIndex)
		{
			removeClink (getPersistanceLevelFromId (id), Convert.ToInt32 (xrefIndex));
		}

        public virtual void removeClink (PersistanceLevel level, int xrefIndex)
		{
			TextField textField = (TextField)level;
			try {
				textField.removeClink (xrefIndex);
			}  
			catch (NoXrefSupportException e) {
				handleException (e);
			}
			catch (XrefException e) {
				handleException (e);
			}
		}

        public virtual IList search (string query, string sourceIndex, int maxHits, bool returnIds)
		{
			// The connector's result strings are HTML-escaped in place before being wrapped; a
			// null result gives null and not an empty list.
			string[] results = MtixEditConnector.search (query, sourceIndex, maxHits, returnIds);
			if (results != null) {
				infrastructure.core.xml.XmlUtils.escapeArrayHtml (results);
				return new ArrayList (results);
			}
			return null;
		}

        public virtual bool setValue(string persistanceLevelId, string newValue)
		{
			return setValue (getPersistanceLevelFromId (persistanceLevelId), newValue);
		}
		
		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="level">Level.</param>
		/// <param name="newValue">New value.</param>
        public override bool setValue (PersistanceLevel level, string newValue)
		{
			// The incoming value comes HTML-escaped from the page and is unescaped before it is
			// compared or stored.
			newValue = infrastructure.core.xml.XmlUtils.UnescapeHtml (newValue);

			string oldValue = base.getValue (level);
			// The duplicate lookup runs only for a term whose non-empty new value differs from the
			// old one regardless of case. Changing "Cat" to "cat" therefore skips it.
			if (!StringHelper.isEmpty (newValue)
				&& !newValue.Equals (oldValue, StringComparison.CurrentCultureIgnoreCase)
				&& level is Term) {

				Term term = (Term)level;
				Index index = (Index)term.ParentLevel;

				//search for the entry XML - exact search						
				string[] result = MtixEditConnector.search (EXACT_SEARCH_PREFIX + newValue, index.Name, 1, true);
				if (result != null && result.Length > 0) {
					// If a matching entry exists and the user agrees, the value is set, the
					// current definition XML is merged with the found entry, and the definition is
					// rebuilt from the merge.
					if (handleConfirmation (StringResources.EditController_2)) {
						base.setValue (level, newValue);
						XmlDocument xmlDoc = MtixEditConnector.merge (Definition.ToString (), result[0]);
						try {
							initDefinition (xmlDoc);
						}
						catch (DrarovexException e) {
							handleException (e);
						}
					}
				}
			}

			// For a local connector, a non-empty multimedia value must name an existing file;
			// otherwise a message is shown and false is returned before anything is stored.
			if ((level is MultimediaField) && (EditConnector is LocalEditConnector)
				&& !StringHelper.isEmpty (newValue) && !((LocalEditConnector)EditConnector).isFileExists (newValue)) {
				handleException (StringResources.EditController_5);
				return false;
			}

			bool valueSet = false;
			try {
				// A null value and any exception from the base setter both return false, so
				// callers only learn whether the value was stored, not why it failed.
				if (newValue == null) {
					valueSet = false;
				}
				else {
					valueSet = base.setValue (level, newValue);
				}
			}
			catch (Exception) {
				valueSet = false;
			}

			return valueSet;
		}

        public virtual string getLocalisedString(string key)
		{
			// Looks the key up in the resource table for the current StringResources culture; an
			// unknown key gives null.
			return StringResources.ResourceManager.GetString (key, StringResources.Culture);
		}

        public virtual void limitTermText()
		{
			// Only reports the message; no text is changed here.
			handleException (StringResources.EditController_7);
		}

		/// <summary>
		/// Creates a new EditConnector
		/// </summary>
		/// <returns> new LocalEditConnector
		/// </returns>
        protected internal override EditConnector createEditConnector ()
		{
			// Uses the script invoker held by _jsController, so initJsController has to run before
			// this.
			return new LocalEditConnector (_jsController.ScriptInvoker);
		}

		/// <summary> Implementation of AbstractEditController
		/// </summary>
		/// <returns> MtixPersistanceReader
		/// </returns>
        protected internal override PersistanceReader createPersistanceReader (SchemaReader schemaReader, XmlDocument entryDocument)
		{
			MtixPersistanceReader persistanceReader = new MtixPersistanceReader (schemaReader, entryDocument);
			try {
                // If the definition info cannot be read, the error is reported and null is
                // returned instead of the reader.
                persistanceReader.MtixDefinitionInfo = (MtixDefinitionInfo)MtixEditConnector.DefinitionInfo;
			}
			catch (DrarovexException e) {
				handleException (e);
				return null;
			}
			return persistanceReader;
		}

        protected internal override SchemaReader createSchemaReader(XmlDocument schemaDocument)
		{
			return new MtixSchemaReader (schemaDocument);
		}

		/// <summary>
		/// Gets the persistance level from id.
		/// </summary>
		/// <returns>The persistance level from identifier.</returns>
		/// <param name="id">Identifier.</param>
        protected internal virtual PersistanceLevel getPersistanceLevelFromId (string id)
		{
			// Ids are global level ids parsed from text; non-numeric text throws FormatException,
			// and Convert.ToInt32 turns null into 0.
			return (PersistanceLevel)Definition.getDefinitionLevelById (Convert.ToInt32 (id));
		}

        protected internal override void initInternal ()
		{
			// Applies index settings from the definition: indexes without write access become
			// read-only, and the removable and bidirectional indexes are marked.
			MtixDefinition.setNonWriteableIndexesReadOnly ();
			MtixDefinition.setRemovableIndexes ();
			MtixDefinition.setBidiIndexes ();
		}
		
		/// <summary>
		/// Initializes the java script controller.
		/// </summary>
        protected internal override void initJsController() {
			// The script controller is tied to this controller and reports errors through the same
			// handler.
			_jsController = new JsController (this);
			_jsController.ExceptionHandler = ExceptionHandler;
		}

		private EntryLevel EntryLevel {
			get {
				// Assumes the definition's root level is an EntryLevel; the cast throws if it is
				// not.
				return (EntryLevel)Definition.RootLevel;
			}
		}

		/// <summary>
		/// Get a json name with type for given persistence level
		/// </summary>
		/// <param name="jsInstanceType">Menu type of the level</param>
		/// <param name="name">Name of the level</param>
		private SimpleJsonObject getJSONName (string jsInstanceType, string name)
		{
			// Produces an object with "name" and "type" members, for example name "Definition"
			// with type menuFieldClass.
			string nameType = "name";
			string jsonInstanceType = "type";
			SimpleJsonObject jsonName = new SimpleJsonObject ();
			jsonName.Add(nameType, name);
			jsonName.Add(jsonInstanceType, jsInstanceType);
			return jsonName;
		}

		private MtixDefinition MtixDefinition {
			get {
				// Both cast properties assume that the base controller holds MTIX-specific
				// instances, and each one throws InvalidCastException otherwise.
				return ((MtixDefinition)Definition);
			}
		}

		private MtixEditConnector MtixEditConnector {
			get {
				return ((MtixEditConnector)EditConnector);
			}
		}

		/// <summary>
		/// Misc method for getting the menu index in the controller
		/// of a given PersistanceLevel instance type.
		/// </summary>
		/// <param name="level">PersistanceLevel to check availablechildren on </param>
		/// <param name="clazz">Class type to search for in level</param>
		/// <returns> index in menu
		/// </returns>
		private int getFieldMenuIndex (PersistanceLevel level, System.Type clazz)
		{
			// Rebuilds the available-children menu for the level and returns the position of its
			// first entry of the given type, or -1 when none matches. Example: for the menu
			// [Index, Term, Field] and typeof(Term), the result is 1.
			IList children = getAvailableChildren (level);
			int count = children.Count;
			if (count > 0) {
				for (int i = 0; i < count; i++) {
					PersistanceLevel child = getAvailablePersistanceLevel (i);
					if (clazz.IsInstanceOfType(child))
						return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Inserts a field into the entry
		/// </summary>
		/// <param name="id">ID of the parent structure</param>
		/// <param name="clazz">Class of the PersistanceLevel instance which will be the field</param>
		/// <returns>New field's global ID</returns>
		private int insertField (string id, System.Type clazz)
		{
			PersistanceLevel level = getPersistanceLevelFromId (id);
			PersistanceLevel parentLevel = (PersistanceLevel)level.ParentLevel;
			// The level's own menu is tried first and the parent's menu only if it has no match.
			// The position passed to addPersistanceLevel is an index into the menu that
			// getAvailableChildren built last.
			int fieldIdx = getFieldMenuIndex (level, clazz);
			if (fieldIdx == -1 && parentLevel != null)
				fieldIdx = getFieldMenuIndex (parentLevel, clazz);
			if (fieldIdx != -1) {
				PersistanceLevel field = addPersistanceLevel (fieldIdx);
				if (field != null) 
					return field.GlobalId;
			}
			return -1;
		}

		/// <summary>
		/// Insert a new term
		/// </summary>
		private int insertTerm (string id, bool isSynonym)
		{
			PersistanceLevel level = getPersistanceLevelFromId (id);
			PersistanceLevel parentLevel = (PersistanceLevel)level.ParentLevel;

			// check the current level first, then the parent
			// note a synonym can only be added to a term, and can ofcourse be added at the term level
			int fieldIdx = getFieldMenuIndex(level, typeof(Term));

			// A synonym always uses the parent's menu when a parent exists, so it is created next
			// to the current term and not inside it. Without a parent, the position found in the
			// level's own menu is kept.
			if (fieldIdx == -1 | isSynonym)
			{
				if (parentLevel != null)
				{
					fieldIdx = getFieldMenuIndex(parentLevel, typeof(Term));
				}
			}

			if (fieldIdx != -1)
			{
				PersistanceLevel field = addPersistanceLevel(fieldIdx);
				if (field != null)
				{
					// reparent if necessary to keep synonyms as siblings of terms
					if (parentLevel is Index & isSynonym)
					{
						parentLevel.moveLevel(level.Id, field);
					}
					return field.GlobalId;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns if level is moveable or not
		/// </summary>
		/// <param name="level">Level to be checked</param>
		/// <returns>Returns true if level is moveable, otherwise false</returns>
		private bool isMoveable (PersistanceLevel level)
		{
			// Null and the root entry level cannot be moved; every other level can.
			if (level != null && !(level is EntryLevel))
				return true;

			return false;
		}
	}
}
