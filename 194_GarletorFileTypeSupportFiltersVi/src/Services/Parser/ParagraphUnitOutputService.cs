using System;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Hands paragraph units to the bilingual output. Each unit names where it belongs (its page or master, its
    /// shape and the shapes grouping it) in its default context, so that the writer finds its place again.
    /// </summary>
    internal class ParagraphUnitOutputService
    {
        private readonly Func<IBilingualContentHandler> _output;
        private readonly VisioParserContext _parserContext;
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly CommentsParserContext _commentsParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public ParagraphUnitOutputService(Func<IBilingualContentHandler> output, VisioParserContext parserContext,
            ParagraphUnitBuilderContext paragraphUnitBuilderContext, CommentsParserContext commentsParserContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _output = output;
            _parserContext = parserContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _commentsParserContext = commentsParserContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Outputs the paragraph of shape text being built, with the comments made on its shape. A paragraph with
        /// nothing in it (an empty line of the shape) is output as structure, so that the writer keeps its line breaks
        /// and the translator sees nothing to translate.
        /// </summary>
        public void OutputParagraphUnit()
        {
            var paragraphUnit = _paragraphUnitBuilderContext.CurrentParagraphUnit;
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.IsShapeTextParagraphUnitMetadataKey, bool.TrueString);
            AddShapeStudioComments(paragraphUnit);
            if (_paragraphUnitBuilderContext.IsCurrentParagraphUnitEmpty())
            {
                paragraphUnit.Properties.LockType = LockTypeFlags.Structure;
            }
            ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Outputs a unit with the text as its source; an empty text gives no unit.
        /// </summary>
        public void OutputParagraphUnit(IParagraphUnit paragraphUnit, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(text));
            ProcessParagraphUnit(paragraphUnit);
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            AddLocationMetadata(paragraphUnit);
            _output().ProcessParagraphUnit(paragraphUnit);
        }

        private void AddLocationMetadata(IParagraphUnit paragraphUnit)
        {
            if (_parserContext.CurrentPageId != null)
            {
                paragraphUnit.SetDefaultContextMetadata(MetadataConstants.PageIdMetadataKey, _parserContext.CurrentPageId);
            }

            if (_parserContext.CurrentMasterId != null)
            {
                paragraphUnit.SetDefaultContextMetadata(MetadataConstants.MasterIdMetadataKey, _parserContext.CurrentMasterId);
            }

            var shape = _parserContext.CurrentShape;
            if (shape == null)
            {
                return;
            }

            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.ShapeIdMetadataKey, shape.ID.ToString(CultureInfo.InvariantCulture));
            var parentShapesIds = _parserContext.GetParentShapesIds();
            if (!string.IsNullOrEmpty(parentShapesIds))
            {
                paragraphUnit.SetDefaultContextMetadata(MetadataConstants.ParentShapesIdsMetadataKey, parentShapesIds);
            }
        }

        /// <summary>
        /// The comments on the current shape of the current page go with the first paragraph of its text.
        /// </summary>
        private void AddShapeStudioComments(IParagraphUnit paragraphUnit)
        {
            var shape = _parserContext.CurrentShape;
            if (shape == null || _parserContext.CurrentPageId == null)
            {
                return;
            }

            var pageId = int.Parse(_parserContext.CurrentPageId, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var comments = _commentsParserContext.GetStudioCommentsForShape(shape.ID.ToString(CultureInfo.InvariantCulture))
                .Where(comment => comment.CorrespondingPageId == pageId)
                .ToList();
            if (!comments.Any())
            {
                return;
            }

            if (paragraphUnit.Properties.Comments == null)
            {
                paragraphUnit.Properties.Comments = _garletorFrameworkService.CreateCommentProperties();
            }

            foreach (var comment in comments)
            {
                var nativeComment = _garletorFrameworkService.CreateComment(comment.Content, comment.AuthorName, Severity.Low);
                nativeComment.Date = comment.Date;
                paragraphUnit.Properties.Comments.Add(nativeComment);
                _commentsParserContext.RemoveStudioComment(comment);
            }
        }
    }
}
