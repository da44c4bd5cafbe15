/*
 * Builds the XML report for an analyse task out of per-file analysis counts, a batch total and a
 * plain-text copy of the report. Each public method adds elements to the base class's XML
 * document. The per-file block reads nine match categories from one document, and the total block
 * reads them from the whole task. Both blocks use the same nine labels in the same order, so they
 * line up.
 */
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;
using Drarovex.Interop.TMFileServices;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public class AnalyseTaskReport : AbstractTaskReport
    {
        public AnalyseTaskReport(TaskId taskId, Language sourceLanguage) : base("analyse", taskId, sourceLanguage)
        {
        }

        public void AddFileResult(Document doc, string projectFilename)
        {
            // Each category becomes one labelled child. The enum member is named by its upper
            // bound, so tmfsAnalyseCat94 is written as match85-94 and tmfsAnalyseCat74 as
            // match50-74.
            XmlElement analyseElement = _xmlDom.CreateElement("analyse");
            AddResultElement(analyseElement, "xTranslated", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCatxTranslated));
            AddResultElement(analyseElement, "repeated", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCatRepeated));
            AddResultElement(analyseElement, "match100", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCat100));
            AddResultElement(analyseElement, "match95-99", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCat99));
            AddResultElement(analyseElement, "match85-94", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCat94));
            AddResultElement(analyseElement, "match75-84", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCat84));
            AddResultElement(analyseElement, "match50-74", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCat74));
            AddResultElement(analyseElement, "noMatch", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCatNoMatch));
            AddResultElement(analyseElement, "total", doc.AnalyseResults(tmfsAnalyseCategory.tmfsAnalyseCatTotal));
            // The finished analyse element is passed with the project file name to the base
            // helper, together with the document's root element.
            AddFileStatistics(_xmlDom.DocumentElement, projectFilename, analyseElement);
        }

        public void AddTotalResult(AnalyseTask at)
        {
            // On the first call no batchTotal is found, so one is built under the root with an
            // empty analyse child and AddResultElement is chosen. Later calls reuse that analyse
            // element and switch to AddToResultElement, so repeated calls write into one block
            // instead of creating duplicates.
            XmlElement batchTotalElement = (XmlElement)_taskElement.SelectSingleNode("batchTotal");
            XmlElement analyseElement;
            ResultElementFn resultfn;
            if (batchTotalElement == null)
            {
                batchTotalElement = _xmlDom.CreateElement("batchTotal");
                _xmlDom.DocumentElement.AppendChild(batchTotalElement);
                analyseElement = _xmlDom.CreateElement("analyse");
                batchTotalElement.AppendChild(analyseElement);
                resultfn = AddResultElement;
            }
            else
            {
                analyseElement = (XmlElement)batchTotalElement.SelectSingleNode("analyse");
                resultfn = AddToResultElement;
            }
            // Values come from the whole task rather than from a single document, under the same
            // nine labels as the per-file block.
            resultfn(analyseElement, "xTranslated", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCatxTranslated));
            resultfn(analyseElement, "repeated", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCatRepeated));
            resultfn(analyseElement, "match100", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCat100));
            resultfn(analyseElement, "match95-99", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCat99));
            resultfn(analyseElement, "match85-94", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCat94));
            resultfn(analyseElement, "match75-84", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCat84));
            resultfn(analyseElement, "match50-74", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCat74));
            resultfn(analyseElement, "noMatch", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCatNoMatch));
            resultfn(analyseElement, "total", at.get_Results(tmfsAnalyseCategory.tmfsAnalyseCatTotal));
        }

        public void AddPlainTextReport(string plainTextReport)
        {
            XmlElement plainTextElement = _xmlDom.CreateElement("plaintext");
            // A CDATA section keeps the report's text, including characters such as < and &,
            // without element escaping.
            XmlCDataSection plainTextSection = _xmlDom.CreateCDataSection(plainTextReport);
            plainTextElement.AppendChild(plainTextSection);
            _xmlDom.DocumentElement.AppendChild(plainTextElement);
        }

    }
}
