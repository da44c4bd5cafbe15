/*
 * Represents a WordArt shape whose text is a list of paragraph streams. Calling SetContextList
 * with PARA_COLLECTION points the context list at ParaCollection, so parsed paragraphs are stored
 * there. GetXmlString joins the SHAPE-mode XML of each paragraph, the hyperlink and alternative
 * text come from the inherited Hyperlink and AltText, and Accept forwards to the
 * physical-to-logical visitor's VisitWordArt.
 */
using System.Collections;
using System.Text;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Presentation;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	public class WordArt : BaseShape
	{
		public WordArt()
		{
		}

		private ArrayList _paraCollection;
	

		public ArrayList ParaCollection
		{
			get{return _paraCollection;}
			set{_paraCollection = value;}
		}
		#region Context Management

		public override void SetContextList(string listName, ArrayList listValue)
		{
			if(listName.Equals("PARA_COLLECTION"))
			{
				if(ParaCollection == null)
				{
					ParaCollection = new ArrayList();
				}

				listValue = ParaCollection;
			}

			_contextList = listValue;
		}
		#endregion

		public override object GetHyperLinkXmlString()
		{
			StringBuilder strValue = new StringBuilder();
			if(Hyperlink != null)
			{
				strValue.Append(Hyperlink.GetHyperLinkXmlString());
			}
			// Returns the StringBuilder itself rather than a string, and the builder is empty when
			// there is no hyperlink.
			return strValue;
		}
			
		public override object GetAlternativeTextXmlString()
		{
			if(AltText != null && AltText.Content != null)
			{
				return AltText.Content;
			}
			return string.Empty;

		}

		public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
		{
			if(plVisitor != null)
			{
				plVisitor.VisitWordArt(this, objResource);
			}
		}		
		public override object GetXmlString()
		{
			object strValue = CreateXmlString();
			return strValue;
		}
		private object CreateXmlString()
		{
			StringBuilder strValue = new StringBuilder();
			if(_paraCollection != null)
				foreach(ContainerStream objParagraph in _paraCollection)
				{
					strValue.Append(objParagraph.GetXmlString("SHAPE"));
				}
			return strValue;
		}

	}
}
