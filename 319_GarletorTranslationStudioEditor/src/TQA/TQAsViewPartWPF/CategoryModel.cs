using System.ComponentModel;
using System.Drawing.Design;

namespace Garletor.TranslationStudio.Editor.TQA.TQAsViewPartWPF
{
    /// <summary>
    /// this class provides the backbone for proper data binding against the CategoryCombo source type
    /// </summary>
    public class CategoryModel
    {
        /// <summary>
        /// The Id is what identifies the entry, while the name is only the displayed label.
        /// </summary>
        public string CategoryID { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// When true, choosing this category expects the reviewer to add a comment.
        /// </summary>
        public bool IsCommentRequired { get; set; }
    }
}
