/*
 * Holds a theme's font types and colors as a physical component and points the generic context
 * hooks at its own collections. When a caller asks for the FONT_COLLECTION table or the
 * COLOR_COLLECTION list, the argument passed in is replaced by the member collection, which is
 * created the first time it is needed, so later parsing writes go into it. Any other name keeps
 * the argument as given.
 */
using System.Collections;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Presentation;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	public class ThemeDetail : Component 
	{
		public ThemeDetail()
		{
		}

		private OrderedDictionary _fontTypeCollection;
		private ArrayList _colorCollection;
		
		public OrderedDictionary FontTypeCollection
		{
			get{return _fontTypeCollection;}
			set{_fontTypeCollection = value;}
		}
		public ArrayList ColorCollection
		{
			get{return _colorCollection;}
			set{_colorCollection = value;}
		}

		public override void SetContextTable(string listName, OrderedDictionary tblValue)
		{
			if(listName.Equals("FONT_COLLECTION"))
			{
				if(_fontTypeCollection == null)
				{
					_fontTypeCollection = new OrderedDictionary();
				}

				tblValue = _fontTypeCollection;
			}

			_contextTable = tblValue;

		}
		#region Context Management

		/// <summary>
		/// For FontType or Color, the resource passed in is discarded and a new instance becomes
		/// the current context object.
		/// </summary>
		public override void SetContext(string contextName, Resource value)
		{
			if(contextName.Equals("FontType"))
			{
				value = new FontType();
			}
			else if(contextName.Equals("Color"))
			{
				value = new Color();
			}
			
			_contextObj = value;
		}

		public override void SetContextList(string listName, ArrayList listValue)
		{
			if(listName.Equals("COLOR_COLLECTION"))
			{
				if(_colorCollection == null)
				{
					_colorCollection = new ArrayList();
				}

				listValue = _colorCollection;
			}

			_contextList = listValue;

		}
		#endregion
	}
}
