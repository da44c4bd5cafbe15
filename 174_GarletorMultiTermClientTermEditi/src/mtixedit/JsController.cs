/*
 * Turns the field being edited into a call on the ScriptInvoker that the EditController held at
 * construction, naming a script and passing its arguments. activateInputControl chooses the
 * control by the runtime type of the level. The xref, href and clink methods first reject
 * read-only fields, then open an editor for the existing item at an index or, for -1, an empty
 * one. Their exceptions go to the inherited handleException, so they return normally and call no
 * script after the failure point.
 */
using Garletor.MultiTerm.Client.TermEditing.Infrastructure.XmlEdit;

using System;
using System.IO;
using System.Collections;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

using Garletor.MultiTerm.Client.TermEditing.mtix;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.mtix.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtixedit
{
	/// <summary>
	/// Layout and external interface for activation of scripts.
	/// </summary>
	public class JsController : DefaultExceptionHandler
	{
		private const String JS_ACTIVATEXREFEDIT = "activateXrefEdit";
		private const String JS_ACTIVATEHREFEDIT = "activateHrefEdit";
		private const String JS_ACTIVATECLINKEDIT = "activateClinkEdit";

		private const String JS_CLOSEINPUTCONTROL = "closeInputControl";
		private const String JS_INPUTCONTROL_FILE_TYPE = "File";
		private const String JS_INPUTCONTROL_TEXT_TYPE = "Text";
		private const String JS_INPUTCONTROL_CHECKBOX_TYPE = "checkbox";

		private const String JS_INSERTINPUTTAG = "insertInputTag";
		private const String JS_INSERTSELECTSINGLETAG = "insertSelectSingleTag";
		private const String JS_INSERTCHECKLISTDIV = "insertChkListDiv";
		private const String JS_INSERTTEXTAREATAG = "insertTextAreaTag";

		private const string DATE_FORMAT_NOW = "yyyy-MM-dd-HH:mm:ss";

		private ScriptInvoker _scriptInvoker;
		private EditController _mainController;

		public JsController(EditController mainController)
		{
			this._mainController = mainController;
			this._scriptInvoker = mainController.ScriptInvoker;
		}

		/// <summary>
		/// Checks the PersistanceLevel type and calls appropriate script.
		/// </summary>
		/// <param name="level">Id of level which control should be activate.</param>
		/// <param name="value">Value of level but only for text edit control.</param>
		public virtual void activateInputControl(PersistanceLevel level, String value)
		{
			// A null value falls back to the level's stored value, so the current content is shown
			// when the caller supplies none.
			if (value == null)
			{
				value = level.Value;
			}
			// Type tests run in order and the first match wins, so branch order decides the
			// control for a level matching more than one type.
			if (level is PicklistField)
			{
				PicklistFieldSchemaTag ps = (PicklistFieldSchemaTag)level.SchemaTag;
				PicklistField pl = (PicklistField)level;
			
				// Null arrays become empty lists; escaping works on these ArrayList copies, so the
				// schema's and field's own arrays stay unescaped.
				IList picks = new ArrayList(ps.PicklistValues ?? new String[0]);
				IList selectedPicks = new ArrayList(pl.Values ?? new String[0]);
				infrastructure.core.xml.XmlUtils.escapeListHtml(picks);
				infrastructure.core.xml.XmlUtils.escapeListHtml(selectedPicks);
				if (ps.Multiple)
				{
					_scriptInvoker.Call(JS_INSERTCHECKLISTDIV, new object[] { selectedPicks, picks });
				}
				else
				{
					// The picklist is passed as both the second and third argument, where the
					// entry-class branch passes separate name and id lists.
					_scriptInvoker.Call(JS_INSERTSELECTSINGLETAG, new object[] { selectedPicks, picks, picks});
				}
			}
			else if (level is MultimediaField)  //file attachment
			{
				_scriptInvoker.Call(JS_INSERTINPUTTAG, new string[] { JS_INPUTCONTROL_FILE_TYPE, null });
			}
			else if (level is EntryClass)
			{
				IList entryClasses = _mainController.EntryClasses;
				IList entryClassIds = _mainController.EntryClassIds;
				// The selection is built from level.Value, not from the value argument.
				IList selected = new ArrayList(new string[] { level.Value });
				// With no entry classes available no script is called, so no control is opened.
				if (entryClasses != null)
					_scriptInvoker.Call(JS_INSERTSELECTSINGLETAG, new object[] { selected, entryClasses, entryClassIds });
			}
			else if (level is TextField)
			{
				_scriptInvoker.Call(JS_INSERTTEXTAREATAG, new string[] { value });
			}
			else if (level is Term)
			{
				_scriptInvoker.Call(JS_INSERTINPUTTAG, new string[] { JS_INPUTCONTROL_TEXT_TYPE, value });
			}
			else if (level is NumberField)
			{
				_scriptInvoker.Call(JS_INSERTINPUTTAG, new string[] { JS_INPUTCONTROL_TEXT_TYPE, value });
			}
			else if (level is DateTimeField)
			{
				// Reached only when both the argument and level.Value are null, since the argument
				// was already replaced by level.Value when null.
				if (value == null)
				{
					value = CurrentDateTime;
				}
				_scriptInvoker.Call(JS_INSERTINPUTTAG, new string[] { JS_INPUTCONTROL_TEXT_TYPE, value });
			}
			else if (level is BooleanField)
			{
				_scriptInvoker.Call(JS_INSERTINPUTTAG, new string[] { JS_INPUTCONTROL_CHECKBOX_TYPE, value });
			}
			else
			{
				// Any other level type closes the input control, passing the stored value and
				// ignoring the value argument.
				_scriptInvoker.Call(JS_CLOSEINPUTCONTROL, new string[] { level.Value });
			}
		}

		/// <summary>
		/// Activate cross-reference edit control.
		/// </summary>
		/// <param name="level">Id of textfield.</param>
		/// <param name="xrefIndex">number of xref in the list, if -1 then new Xref otherwise edit Xref</param>
		public virtual void activateXrefEdit(PersistanceLevel level, int xrefIndex)
		{
			// A level that is not a TextField throws InvalidCastException here, before the try,
			// and it does not reach handleException.
			TextField textField = (TextField)level;
			try
			{
				// Read-only is taken from the schema tag here, whereas the href and clink methods
				// test the field's own ReadOnly.
				if (textField.SchemaTag.ReadOnly)
				{
					throw new infrastructure.definition.ReadOnlyException();
				}
				// -1 opens an empty editor for a new xref; any other index edits that xref,
				// passing its index name, term and value.
				if(xrefIndex != -1)
				{
					Xref xref = textField.getXref(xrefIndex);
					_scriptInvoker.Call(JS_ACTIVATEXREFEDIT, new string[] { xref.Index, xref.Term, xref.Value });
				}
				else
				{
					//
					// get the parent index name
					//
					String indexName = "";
					// Climbs from the field's parent until an Index or a level with no parent,
					// e.g. parent term then Index stops after one step; with no Index found,
					// indexName stays empty.
					DefinitionLevel definitionLevel = textField.ParentLevel;
					while (!(definitionLevel is Index) && (definitionLevel.ParentLevel != null))
					{
						definitionLevel = definitionLevel.ParentLevel;
					}
					if (definitionLevel is Index)
					{
						indexName = definitionLevel.Name;
					}
					_scriptInvoker.Call(JS_ACTIVATEXREFEDIT, new string[] { indexName, "", "" });
				}
			}
			catch (NoXrefSupportException e)
			{
				// Each handled exception is reported and the method returns without calling a
				// script.
				handleException(e);
			}
			catch (XrefException e)
			{
				handleException(e);
			}
			catch (infrastructure.definition.ReadOnlyException e)
			{
				handleException(e);
			}
		}

		/// <summary>
		/// Activate href edit control.
		/// </summary>
		/// <param name="level">Level of the hyperlink (usually textField)</param>
		/// <param name="hrefIndex">If -1, then adding a new href, otherwise editing an href at the given index</param>
		public virtual void activateHrefEdit(PersistanceLevel level, int hrefIndex)
		{
			TextField textField = (TextField)level;
			try
			{
				if (textField.ReadOnly)
				{
					throw new infrastructure.definition.ReadOnlyException();
				}
				if(hrefIndex != -1)
				{
					Href href = textField.getHref(hrefIndex);
					// Only the link text is passed to the script.
					_scriptInvoker.Call(JS_ACTIVATEHREFEDIT, new string[] { href.Link });
				}
				else
				{
					_scriptInvoker.Call(JS_ACTIVATEHREFEDIT, new string[] { "" });
				}
			}
			catch (NoXrefSupportException e)
			{
				handleException(e);
			}
			catch (XrefException e)
			{
				handleException(e);
			}
			catch (infrastructure.definition.ReadOnlyException e)
			{
				handleException(e);
			}
		}

		/// <summary>
		/// Activate clink edit control.
		/// </summary>
		/// <param name="level">Level of the clink (usually textField)</param>
		/// <param name="clinkIndex">If -1, then adding a new clink, otherwise editing an clink at the given index</param>
		public virtual void activateClinkEdit(PersistanceLevel level, int clinkIndex)
		{
			TextField textField = (TextField)level;
			try
			{
				if (textField.ReadOnly)
				{
					throw new infrastructure.definition.ReadOnlyException();
				}
				if(clinkIndex != -1)
				{
					Clink clink = textField.getClink(clinkIndex);
					_scriptInvoker.Call(JS_ACTIVATECLINKEDIT, new string[] { clink.Link });
				}
				else
				{
					// A new clink passes two empty strings, while editing passes the single link.
					_scriptInvoker.Call(JS_ACTIVATECLINKEDIT, new string[] { "", "" });
				}
			}
			catch (NoXrefSupportException e)
			{
				handleException(e);
			}
			catch (XrefException e)
			{
				handleException(e);
			}
			catch (infrastructure.definition.ReadOnlyException e)
			{
				handleException(e);
			}
		}

		public virtual ScriptInvoker ScriptInvoker
		{
			get{return _scriptInvoker;}
		}

		private string CurrentDateTime
		{
			get
			{
				// Format "s" gives the sortable local-time pattern yyyy-MM-ddTHH:mm:ss, used as
				// the default for a date field with no value.
				return DateTime.Now.ToString("s");
			}
		}
	}
}
