/*
 * Plain settable properties for one comment revision, with its document, scope, segment, user,
 * date and version all kept as strings.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Comments
{
    public class CommentRevisionViewModel
    {
        public string Comment { get; set; }
        public string Document { get; set; }
        public string Scope { get; set; }
        public string Segment { get; set; }
        public string User { get; set; }
        public string Date { get; set; }
        public string Version { get; set; }
        public int Id { get; set; }
        public bool IsLastRevision { get; set; }
    }
}
