/*
 * Fills the document's PdfDocInfo from the leaf entities of the PDFDocInfo collection. Each Key
 * value goes to AddEntry and each Value entity goes to AppendToLastEntry.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.DocumentProperties
{
	internal class PdfDocInfoInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private readonly MifObjectModelContext _mifObjectModelContext;


		//  Constructors --------------------------------------------------------

		public PdfDocInfoInnerEntitiesRoute(MifObjectModelContext mifObjectModelContext)
		{
			_mifObjectModelContext = mifObjectModelContext;
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.LeafTag;
		}

		protected override void Handle(MifEntity message)
		{
			// This is the object the dispatch route created on the collection's start tag; if it
			// is missing, a Key or Value leaf throws. Leaf names other than Key and Value are
			// ignored.
			var pdfDocInfo = _mifObjectModelContext.Document.PdfDocInfo;
			switch (message.Name)
			{
			case "Key":
				pdfDocInfo.AddEntry(message.Value);
				break;
			case "Value":
				// The whole entity is passed here, not only its value string as in the Key case.
				pdfDocInfo.AppendToLastEntry(message);
				break;
			}
		}
	}
}
