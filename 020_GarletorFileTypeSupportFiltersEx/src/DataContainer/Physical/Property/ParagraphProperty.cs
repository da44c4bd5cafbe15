/*
 * Holds a paragraph's formatting and ordered run list, and serves as the context target while a
 * loader builds them. SetContext and SetContextList map a name to the object to fill next, reusing
 * the paragraph's own formatting and run list but creating fresh objects for breaks, runs and
 * equations.
 */
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using System.Collections;
using System.Collections.Specialized;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property
{
	public class ParagraphProperty : BaseProperty
	{
		#region Private Fields

		private ArrayList _runCollection;
		private ParagraphFormatting _paragraphFormatting;
		private bool _isRunPropertyDefined;

		#endregion Private Fields

		#region Public Properties

		public bool IsRunPropertyDefined
		{
			get
			{
				return _isRunPropertyDefined;
			}
			set
			{
				_isRunPropertyDefined = value;
			}
		}

		public ArrayList RunCollection
		{
			get
			{
				return _runCollection;
			}
			set
			{
				_runCollection = value;
			}
		}

		public ParagraphFormatting ParagraphFormatting
		{
			get
			{
				return _paragraphFormatting;
			}
			set
			{
				_paragraphFormatting = value;
			}
		}
		#endregion Public Properties

		#region Public Methods

		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
		{
		}

		public override void Accept()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void HasContent(bool value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetContext(string contextName, Resource value)
		{
			// A null contextName throws NullReferenceException; names are matched exactly and case
			// sensitively.
			if (contextName.Equals("ParagraphFormatting"))
			{
				// Created once and reused, so repeated ParagraphFormatting contexts fill the same
				// object.
				if (ParagraphFormatting == null)
				{
					ParagraphFormatting = new ParagraphFormatting();
				}
				value = ParagraphFormatting;
			}
			else if (contextName.Equals("BreakParaObj"))
			{
				// Each break gets its own new ParagraphFormatting built with "a:br", separate from
				// the paragraph's formatting.
				value = new ParagraphFormatting("a:br");
			}
			else if (contextName.Equals("CharRun"))
			{
				value = new CharRun();
			}
			else if (contextName.Equals("Equation"))
				value = new Equation();
			// Unrecognised names fall through and keep the caller's value.
			_contextObj = value;
		}

		public override void SetContextList(string listName, ArrayList listValue)
		{
			if (listName.Equals("CHAR_RUNCOLLECTION"))
			{
				// The run list is created lazily and kept, so each CHAR_RUNCOLLECTION request
				// returns the same list and runs accumulate in order; other names store the given
				// list.
				if (_runCollection == null)
				{
					_runCollection = new ArrayList();
				}
				listValue = _runCollection;
			}
			_contextList = listValue;
		}

		/// <summary>
		/// Table contexts are ignored and nothing is stored.
		/// </summary>
		public override void SetContextTable(string listName, OrderedDictionary tblValue)
		{
		}

		#endregion Public Methods
	}
}
