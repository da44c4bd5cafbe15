/*
 * Reports an error when a unit that may not be resegmented ends up with a different number of
 * segment pairs than its source recorded. Validate reads the current unit from the shared unit
 * builder context, skips the check if that unit allows resegmenting, and otherwise compares the
 * stored source count with the paragraph's segment pairs.
 */
using System.Linq;
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal class CanResegmentValidator : ICustomValidator
    {
        private readonly IUnitBuilderContext _unitBuilderContext;
        /// <summary>
        /// The reporter is resolved through the factory only when a message is reported.
        /// </summary>
        private readonly Func<IBilingualContentMessageReporter> _messageReporter;

        public CanResegmentValidator(IUnitBuilderContext unitBuilderContext, Func<IBilingualContentMessageReporter> messageReporter)
        {
            _unitBuilderContext = unitBuilderContext;
            _messageReporter = messageReporter;
        }

        public void Validate(IParagraphUnit paragraphUnit)
        {
            if (_unitBuilderContext.CurrentUnit.CanResegment)
            {
                return;
            }

            // The metadata value must be an integer string, since int.Parse throws otherwise.
            var segmentCountInSourceUnit = int.Parse(paragraphUnit.GetDefaultContextMetadata("SegmentCountInSourceUnit"));

            // For example, if the source recorded 2 segments and the paragraph now holds 3 pairs,
            // the validator falls through and reports an error naming the unit id.
            if (segmentCountInSourceUnit == paragraphUnit.SegmentPairs.Count())
            {
                return;
            }

            var message = string.Format(StringResources.CanResegmentValidationFailed, _unitBuilderContext.CurrentUnit.Id);

            _messageReporter.Invoke().ReportMessage(this, StringResources.Writer, ErrorLevel.Error, message, string.Empty);
        }
    }
}
