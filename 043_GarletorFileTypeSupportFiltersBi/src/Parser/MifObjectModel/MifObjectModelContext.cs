/*
 * Collects everything parsed from one document into a single shared model: pages, text flows,
 * color, paragraph-format, element and font catalogs, conditions, variable and cross-reference
 * formats, anchored frames, tables and text rectangles. The constructor creates every collection
 * empty rather than null, so code that fills or reads the model can add to it directly. Only
 * Conditions, BoolConditions, Document and Units can be replaced after construction.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class MifObjectModelContext
    {
        public DocumentProperties Document { get; set; }
        /// <summary>
        /// The constructor sets this to "Uin", and it keeps that value until a parsed value is
        /// assigned.
        /// </summary>
        public string Units { get; set; }

        public List<Page> Pages { get; }
        public List<TextFlow> TextFlows { get; }
        public List<Color> ColorCatalog { get; }
        public List<Pgf> PgfCatalog { get; }
        public List<ElementDef> ElementDefCatalog { get; }
        public List<Font.Font> FontCatalog { get; }
        public List<Condition> Conditions { get; set; }
        public List<BoolCondition> BoolConditions { get; set; }
        public List<VariableFormat> VariableFormats { get; }
        public List<CrossReferenceFormat> CrossReferenceFormats { get; }
        public List<Frame> AFrames { get; }
        public List<TableFormat> TableFormats { get; }
        public List<Table> Tables { get; }
        /// <summary>
        /// Because this is a dictionary, each key maps to at most one rectangle.
        /// </summary>
        public Dictionary<string, TextRectangle> TextRectangles { get; }

        public MifObjectModelContext()
        {
            Pages = new List<Page>();
            TextFlows = new List<TextFlow>();
            ColorCatalog = new List<Color>();
            PgfCatalog = new List<Pgf>();
            ElementDefCatalog = new List<ElementDef>();
            FontCatalog = new List<Font.Font>();
            AFrames = new List<Frame>();
            VariableFormats = new List<VariableFormat>();
            CrossReferenceFormats = new List<CrossReferenceFormat>();
            TextRectangles = new Dictionary<string, TextRectangle>();
            TableFormats = new List<TableFormat>();
            Tables = new List<Table>();
            Conditions = new List<Condition>();
            BoolConditions = new List<BoolCondition>();

            // Document is created here so its properties can be set without first checking
            // Document for null. Its PdfDocInfo stays null until something assigns it.
            Document = new DocumentProperties();
            Units = "Uin";
        }
    }
}
