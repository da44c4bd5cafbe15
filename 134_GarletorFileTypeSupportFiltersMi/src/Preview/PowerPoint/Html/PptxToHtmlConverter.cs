using System;
using System.Drawing.Imaging;
using Aspose.Slides.Export;
using HtmlAgilityPack;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html
{
    /// <summary>
    /// Writes one HTML file for a whole presentation through Aspose.Slides.
    /// </summary>
    internal static class PptxToHtmlConverter
    {
        #region Methods (1) 

        // Public Methods (1) 

        //Convert pptx to html
        public static void Convert(string pptxInputFilePath, string outputHtmlFilePath, bool includeNotes)
        {
            //load aspose license
            AsposeLicenser.LoadLicense();
            //load the file to convert
            using (var presentation = new Aspose.Slides.Presentation(pptxInputFilePath))
            {
                //load the options for the conversion like graphics, convert notes or not
                var opt = new HtmlOptions
                {
                    SvgResponsiveLayout = true,
                    HtmlFormatter = HtmlFormatter.CreateDocumentFormatter("", false),
                    NotesCommentsLayouting =
                    {
                        NotesPosition = includeNotes
                            ? NotesPositions.BottomFull
                            : NotesPositions.None
                    }
                };
                // Notes appear in full under each slide only when includeNotes is true; otherwise
                // they are left out of the HTML.
                presentation.Save(outputHtmlFilePath, SaveFormat.Html, opt);
            }
        }

        #endregion Methods 
    }
}
