using System;
using System.Collections;
using System.Text;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class represent DataValidation wrapper
    /// </summary>
    public class DataValidationWrapper : ResourceWrapper
    {
        /// <summary>
        /// Collecting error title part of the dataValidation object
        /// </summary>
        private StringContentWrapper _errorTitle;

        /// <summary>
        /// Collecting error message part of the dataValidation object
        /// </summary>
        private StringContentWrapper _errorMessage;

        /// <summary>
        /// Collecting prompt title part of the dataValidation object
        /// </summary>
        private StringContentWrapper _promptTitle;

        /// <summary>
        /// Collecting prompt message part of the dataValidation object
        /// </summary>
        private StringContentWrapper _prompt;

        /// <summary>
        /// Collecting the string content in the formula (applicable only if Type=list)
        /// </summary>
        private ArrayList _listContent;

        /// <summary>
        /// Collecting the Formula1 object to get the range address
        /// </summary>
        private string _formula1;

        /// <summary>
        /// Collecting the Formula2 object to get the range address
        /// </summary>
        private string _formula2;

        /// <summary>
        /// This represent the actual object to collect all the objects and its values
        /// </summary>
        private DataValidation _dataValidation;

        /// <summary>
        /// Collecting the validation type
        /// </summary>
        private string _validationType;

        /// <summary>
        /// Collecting the sqref
        /// </summary>
        private string _sqref;

        /// <summary>
        /// Collecting the allow blank attribute
        /// </summary>
        private string _allowBlank;

        /// <summary>
        /// Collecting the showInputMessage attribute
        /// </summary>
        private string _showInputMessage;

        /// <summary>
        /// Collecting the showErrorMessage attribute
        /// </summary>
        private string _showErrorMessage;

        private bool _isFormula1Translatable;
        private bool _isFormula2Translatable;

        /// <summary>
        /// Gets or sets the value of formula1
        /// </summary>
        public string Formula1
        {
            get { return _formula1; }
            set { _formula1 = value; }
        }

        /// <summary>
        /// Gets or sets the value of formula2
        /// </summary>
        public string Formula2
        {
            get { return _formula2; }
            set { _formula2 = value; }
        }

        /// <summary>
        /// Gets or sets the prompt title
        /// </summary>
        public StringContentWrapper PromptTitle
        {
            get { return _promptTitle; }
            set { _promptTitle = value; }
        }

        /// <summary>
        /// Gets or sets the prompt
        /// </summary>
        public StringContentWrapper Prompt
        {
            get { return _prompt; }
            set { _prompt = value; }
        }

        /// <summary>
        /// Gets or sets the error title
        /// </summary>
        public StringContentWrapper ErrorTitle
        {
            get { return _errorTitle; }
            set { _errorTitle = value; }
        }

        /// <summary>
        /// Gets or sets the error message
        /// </summary>
        public StringContentWrapper ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Collecting list content for validation type list
        /// </summary>
        public ArrayList ListContent
        {
            get { return _listContent; }
            set { _listContent = value; }
        }

        /// <summary>
        /// Get or set the validation type
        /// </summary>
        public string ValidationType
        {
            get { return _validationType; }
            set { _validationType = value; }
        }

        /// <summary>
        /// Get or set the sqref
        /// </summary>
        public string Sqref
        {
            get { return _sqref; }
            set { _sqref = value; }
        }

        /// <summary>
        /// Get or set the allow blank
        /// </summary>
        public string AllowBlank
        {
            get { return _allowBlank; }
            set { _allowBlank = value; }
        }

        /// <summary>
        /// Get or set the show input message
        /// </summary>
        public string ShowInputMessage
        {
            get { return _showInputMessage; }
            set { _showInputMessage = value; }
        }

        /// <summary>
        /// Get or set the show error message
        /// </summary>
        public string ShowErrorMessage
        {
            get { return _showErrorMessage; }
            set { _showErrorMessage = value; }
        }

        /// <summary>
        /// Gets or sets the actual DataValidation object
        /// </summary>
        public DataValidation DataValidation
        {
            get { return _dataValidation; }
            set { _dataValidation = value; }
        }

        /// <summary>
        /// Gets the bool value for IsFormula1Translatable
        /// </summary>
        public bool IsFormula1Translatable
        {
            get { return _isFormula1Translatable; }
            set { _isFormula1Translatable = value; }
        }

        /// <summary>
        /// Gets the bool value for IsFormula2Translatable
        /// </summary>
        public bool IsFormula2Translatable
        {
            get { return _isFormula2Translatable; }
            set { _isFormula2Translatable = value; }
        }

        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitDataValidation(this);
            }
        }

        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgdataValidationWrapper)
        {
            if (dualVisitor != null)
            {
                dualVisitor.VisitDataValidation(this, trgdataValidationWrapper);
            }
        }

        /// <summary>
        /// This method returns the data validation start tag content
        /// </summary>
        public override string GetStartTagContent()
        {
            StringBuilder tagContent = null;
            tagContent = new StringBuilder("<datavalidation ");
            if (!string.IsNullOrEmpty(_formula1) && _isFormula1Translatable)
            {
                GetFormulaTagContent(tagContent, " formula1=\"", _formula1);
            }

            // The extra space added here plus the leading space in the attribute text leaves two
            // spaces before formula2.
            if (!string.IsNullOrEmpty(_formula2) && _isFormula2Translatable)
            {
                tagContent.Append(" ");
                GetFormulaTagContent(tagContent, " formula2=\"", _formula2);
            }
            tagContent.Append(">");
            return tagContent.ToString();
        }

        /// <summary>
        /// Gets the tag content
        /// </summary>
        private void GetFormulaTagContent(StringBuilder tagContent, string type, string formula)
        {
            tagContent.Append(type).Append(formula.Substring(1, formula.Length - 2)).Append("\"");
        }

        /// <summary>
        /// This method return the data validation start tag display text
        /// </summary>
        public override string GetStartTagDisplayText()
        {
            return "datavalidation";
        }

        /// <summary>
        /// This method returns the data validation end tag content
        /// </summary>
        public override string GetEndTagContent()
        {
            return "</datavalidation>";
        }

        /// <summary>
        /// This method returns the data validation end tag display text
        /// </summary>
        public override string GetEndTagDisplayText()
        {
            return "datavalidation";
        }

        /// <summary>
        /// Returns the array list of content stream wrapper for all the collected content to add its pre/post group ids
        /// </summary>
        public override ArrayList ReturnChildWrapperList()
        {
            ArrayList list = new ArrayList();
            if (_promptTitle != null)
            {
                list.Add(_promptTitle);
            }
            if (_prompt != null)
            {
                list.Add(_prompt);
            }
            if (_errorTitle != null)
            {
                list.Add(_errorTitle);
            }
            if (_errorMessage != null)
            {
                list.Add(_errorMessage);
            }
            return list;
        }

        /// <summary>
        /// This method adds the main structure tag content and its corresponding subsegments for localizable content for excel structure tag  
        /// </summary>
        public override IStructureTagProperties GetStartStructureTagProperties(IPropertiesFactory factory)
        {
            string tagContent = GetStartTagContent();
            IStructureTagProperties tag = factory.CreateStructureTagProperties(tagContent);

            //Add the subsegment to the main structure tag for localizable content
            AddLocalizableContent(tag, tagContent, factory);

            //Add the unlocalizable tag content to the segment for formula1 and formula2
            if ((!string.IsNullOrEmpty(_formula1) && !_isFormula1Translatable))
                tag.SetMetaData("formula1", Common.Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(_formula1));
            if ((!string.IsNullOrEmpty(_formula2) && !_isFormula2Translatable))
                tag.SetMetaData("formula2", Common.Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(_formula2));

            //Setting the tag's display text
            tag.DisplayText = GetStartTagDisplayText();

            return tag;
        }

        /// <summary>
        /// This method adds the sub segments to the structure tag for start tag content
        /// </summary>
        private void AddLocalizableContent(IAbstractTagProperties tag, string tagContent, IPropertiesFactory factory)
        {
            if (tagContent.Contains(" formula1=\""))
                SetSubsegments(tagContent, tag, " formula1=\"", factory);

            if (tagContent.Contains(" formula2=\""))
                SetSubsegments(tagContent, tag, " formula2=\"", factory);
        }

        /// <summary>
        /// This method return the formula which will contain list of sub segment in DataValidationWrapper
        /// </summary>
        private void SetSubsegments(string tagContent, IAbstractTagProperties tag, string constString, IPropertiesFactory factory)
        {
            // The start offset points to the first character after the opening quote of the
            // attribute.
            int start = tagContent.IndexOf(constString, StringComparison.OrdinalIgnoreCase) + constString.Length;
            int end;
            ISubSegmentProperties subSeg;
            // Each found comma closes one item, and the next item starts just past that comma.
            // With <datavalidation  formula1="Yes,No">, start is 27 and the comma is at 30, which
            // gives the subsegment (27,3) for Yes; start then moves to 31.
            while (tagContent.IndexOf(",", start, StringComparison.OrdinalIgnoreCase) > 0)
            {
                end = tagContent.IndexOf(",", start, StringComparison.OrdinalIgnoreCase);
                subSeg = factory.CreateSubSegmentProperties(start, end - start);
                tag.AddSubSegment(subSeg);
                start = subSeg.StartOffset + subSeg.Length + 1;
            }
            // The last item runs up to the final quote in the whole tag. In the example above the
            // quote is at 33, which gives (31,2) for No.
            end = tagContent.LastIndexOf("\"", StringComparison.OrdinalIgnoreCase);
            subSeg = factory.CreateSubSegmentProperties(start, end - start);
            tag.AddSubSegment(subSeg);
        }
    }
}
