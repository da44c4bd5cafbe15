/*
 * Turns a parsed comment and its replies into paragraph units and hands them to the bilingual
 * content handler, in one of two forms. OutputTranslatableComment emits one sub-paragraph unit per
 * comment and per reply. Each unit's text first passes through the mentions converter, and the
 * comment id and author id are stored as context metadata. OutputStudioComment instead builds a
 * single custom paragraph unit whose comment properties hold the top comment followed by its
 * replies. Both paths emit nothing for a top comment whose content is null or empty.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentParagraphUnitService
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// Held as a factory and invoked in OutputCommentParagraphUnit, so the handler is resolved
        /// at each output call rather than when this service is built.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly MentionsTextConverter _mentionsTextConverter;

        public ModernCommentParagraphUnitService(MentionsTextConverter mentionsTextConverter, GarletorFrameworkService garletorFrameworkService, Func<IBilingualContentHandler> contentHandler)
        {
            _mentionsTextConverter = mentionsTextConverter;
            _garletorFrameworkService = garletorFrameworkService;
            _contentHandler = contentHandler;
        }

        /// <summary>
        /// The top comment is output first, then each reply in list order; each one is checked for
        /// content on its own, so an empty reply is skipped while its siblings are still emitted.
        /// </summary>
        public void OutputTranslatableComment(Comment comment)
        {
            OutputParagraphUnitForTranslatableComment(comment);
            if (comment.Replies == null)
            {
                return;
            }

            foreach (var c in comment.Replies)
            {
                OutputParagraphUnitForTranslatableComment(c);
            }
        }

        private void OutputParagraphUnitForTranslatableComment(Comment comment)
        {
            if (string.IsNullOrEmpty(comment.Content)) return;

            var contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:comment");
            // The comment text goes through the mentions converter before it becomes the unit's
            // content.
            var paragraphUnit = _garletorFrameworkService.CreateSubParagraphUnitWithContextInfo(_mentionsTextConverter.ConvertText(comment.Content), contextInfo, null);

            //add metadata for context / initial comments
            SetMetadata(paragraphUnit, comment);

            OutputCommentParagraphUnit(paragraphUnit);
        }

        public void OutputStudioComment(Comment comment)
        {
            // In this path an empty top comment also drops all of its replies, because they are
            // only added to the unit built below.
            if (string.IsNullOrEmpty(comment.Content)) return;

            var paragraphUnit = CreateCommentParagraphUnit();
            paragraphUnit.Properties.Comments = _garletorFrameworkService.CreateCommentProperties();
            paragraphUnit.Properties.Comments.Add(GetStudioComment(comment));
            // Replies are added after the top comment, so the unit's comment list keeps the order:
            // comment first, then replies in document order.
            AddRepliesToStudioCommentParagraphUnit(comment, paragraphUnit);
            OutputCommentParagraphUnit(paragraphUnit);
        }

        private void AddRepliesToStudioCommentParagraphUnit(Comment comment, IParagraphUnit paragraphUnit)
        {
            if (comment.Replies == null)
            {
                return;
            }

            foreach (var c in comment.Replies)
            {
                // Replies whose content is null are left out; each other reply is wrapped in its
                // own one-item comment properties and merged in through AddComments.
                if (c.Content != null)
                {
                    paragraphUnit.Properties.Comments.AddComments(GetCommentProperties(c));
                }
            }
        }

        /// <summary>
        /// Builds a comment-properties object holding exactly one converted comment.
        /// </summary>
        public Framework.NativeApi.ICommentProperties GetCommentProperties(Comment comment)
        {
            var commentProperties = _garletorFrameworkService.CreateCommentProperties();
            commentProperties.Add(GetStudioComment(comment));
            return commentProperties;
        }

        private Framework.NativeApi.IComment GetStudioComment(Comment comment)
        {
            // Author may be null when the author lookup found no match, and then the comment gets
            // a null author name; every comment is given low severity and its created time
            // converted to local time.
            var studioComment = _garletorFrameworkService.CreateComment(comment.Content, comment.Author?.Name, Framework.NativeApi.Severity.Low);
            studioComment.Date = comment.Created.ToLocalTime();
            return studioComment;
        }

        private IParagraphUnit CreateCommentParagraphUnit()
        {
            var contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:comment");
            return _garletorFrameworkService.CreateCustomParagraphUnit(contextInfo);
        }

        /// <summary>
        /// Author is dereferenced without a check; in the translatable path the route base always
        /// creates Author from the authorId attribute, so it is set there.
        /// </summary>
        private static void SetMetadata(IParagraphUnit paragraphUnit, Comment comment)
        {
            paragraphUnit.SetDefaultContextMetadata("CommentId", comment.Id);
            paragraphUnit.SetDefaultContextMetadata("CommentAuthorId", comment.Author.Id);
        }

        private void OutputCommentParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }
    }
}
