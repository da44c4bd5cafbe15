/*
 * Loads the shared string table into StringItemContext one string item at a time.
 * ExtractStringItems streams the part and loads each si element. ExtractRuns opens a run for every
 * rich r child and every bare t child. ExtractRunContent stores a run's text and, for its rPr,
 * opens new run properties and applies a Font built by FontsExtractor.ExtractFont. Children of si
 * other than r and t, and run children other than t and rPr, are ignored.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Context;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ContentExtractors
{
    internal class StringItemExtractor
    {
        private readonly StringItemContext _stringItemContext;
        private readonly FontsExtractor _fontsExtractor;
        public StringItemExtractor(StringItemContext stringItemContext, 
            FontsExtractor fontsExtractor)
        {
            _stringItemContext = stringItemContext;
            _fontsExtractor = fontsExtractor;
        }

        public void ExtractStringItems(SharedStringTablePart sharedStringTablePart)
        {
            // A streaming reader keeps only one si element at a time loaded as a tree.
            using (var reader = OpenXmlReader.Create(sharedStringTablePart))
            {
                while (reader.Read())
                {
                    if (reader.LocalName != "si")
                    {
                        continue;
                    }

                    var stringItem = reader.LoadCurrentElement();
                    // AddNewStringItem is called for every si, including one with no recognised
                    // children, so items are added in table order.
                    _stringItemContext.AddNewStringItem();
                    ExtractRuns(stringItem);
                }
            }
        }

        private  void ExtractRuns(OpenXmlElement stringItem)
        {
            foreach(var element in stringItem)
            {
                switch (element.LocalName)
                {
                    case "r":
                        _stringItemContext.AddNewRun();
                        ExtractRunContent(element);
                        break;
                    case "t":
                        // A bare t child is treated as a run of its own that gets no run
                        // properties.
                        _stringItemContext.AddNewRun();
                        _stringItemContext.StoreText(element.InnerText);
                        break;
                }
            }
        }

        private void ExtractRunContent(OpenXmlElement run)
        {
            foreach(var element in run.ChildElements)
            {
                var elementName = element.LocalName;
                switch(elementName)
                {
                    case "t":
                        _stringItemContext.StoreText(element.InnerText);
                        break;
                    case "rPr":
                        // rPr uses the same child names as a font element (b, i, sz, color, rFont
                        // and so on), which is why ExtractFont can read it. The new run properties
                        // are opened before ApplyFont is called on CurrentRunProperties.
                        _stringItemContext.AddNewRunProperties();
                        var extractedFont = _fontsExtractor.ExtractFont(element);
                        _stringItemContext.CurrentRunProperties.ApplyFont(extractedFont);

                        break;
                }
            }
        }
    }
}
