/*
 * Holds the error and prompt title and body strings for one data validation, plus a builder that
 * starts empty and collects the text later written out for it.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DataValidation
{
    internal class DataValidation
    {
        public DataValidation()
        {
            ContentToWrite = new StringBuilder();
        }

        public string ErrorTitle { get; set; }

        public string ErrorBody { get; set; }

        public string PromptTitle { get; set; }

        public string PromptBody { get; set; }

        public StringBuilder ContentToWrite { get; set; }
    }
}
