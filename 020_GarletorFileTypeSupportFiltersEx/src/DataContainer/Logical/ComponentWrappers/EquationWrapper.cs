/*
 * Wraps a physical equation as a character-level content item, so an equation can sit in a content
 * stream among text wrappers. A build-output visitor handles it through VisitEquation, while the
 * dual-visitor pass does nothing with it. In markup it appears as a self-closing equationreference
 * placeholder tag keyed by Id. Id is filled in by UpdateId from the wrapped equation's unique id
 * string, so that call must come before the placeholder is produced.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.Common;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentWrappers
{
    /// <summary>
    /// A container for equation objects
    /// </summary>
    public class EquationWrapper : CharWrapper
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the unique ID associated with the equation
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the Physical Equation container
        /// </summary>
        public Equation Equation { get; set; }

        #endregion

        #region Public Methods

        #region IAcceptor Members

        /// <summary>
        /// Empty on purpose for equations: a dual visit leaves the target markup untouched instead
        /// of throwing.
        /// </summary>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup targetPresentationWrapper)
        {
        }

        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            // A null visitor is ignored rather than raising an exception.
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitEquation(this);
            }
        }

        #endregion

        #region LogicalWrapper Members

        public override string GetPlaceholderTagContent()
        {
            // If UpdateId has not run, Id is null and string.Format writes it as an empty string,
            // giving id="".
            return string.Format(@"<equationreference id=""{0}"" name=""m:oMath"" />", Id);
        }

        public override string GetPlaceholderTagDisplayText()
        {
            return "equationreference";
        }

        #endregion

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "By design")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "By design")]
        internal void UpdateId()
        {
            // Keeps the text before the first comma, for example "eq7,1,2" gives "eq7". If the
            // string has no comma, IndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException. Equation must also be set before this call.
            Id = Equation.UniqueIdString.Substring(0, Equation.UniqueIdString.IndexOf(",", StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
