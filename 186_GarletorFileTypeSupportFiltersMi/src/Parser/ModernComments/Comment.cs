/*
 * Plain data for one comment, with its author, creation time, text and the two slide identifiers
 * that tie it to a slide.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class Comment
    {
        public string Id { get; set; }
        
        public Author Author { get; set; }
        
        public DateTime Created { get; set; }
        
        public string Content { get; set; }
        
        /// <summary>
        /// Replies use the same type, so a comment thread forms a tree of Comment objects.
        /// </summary>
        public List<Comment> Replies { get; set; }
        
        public string CorrespondingSlideId { get; set; }
        
        public string SlideCreationId { get; set; }
    }
}
