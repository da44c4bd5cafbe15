/*
 * Holds a defined name's text in Content. When serialized, the text is returned after passing
 * through Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote, not in raw form.
 */
using System;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Components;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	public class DefinedName : Component
	{
		private string _content;

		public string Content
		{
    		get{ return _content;}
			set {_content = value;}
		}

		/// <summary>
		/// Returns the converted string typed as Object, as the Component override requires.
		/// Content itself stays unconverted, so each call runs the conversion again.
		/// </summary>
		public override Object GetXmlString()
		{
			return Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(_content);
		}
	}
}
