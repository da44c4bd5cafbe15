using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    /// <summary>
    /// The comment helpers of <see cref="CommentUtilityService"/> for callers that hold no service.
    /// </summary>
    internal static class CommentUtil
    {
        private static readonly ICommentUtilityService Service = new CommentUtilityService();

        public static bool IsSegmentCommentContainer(ICommentContainerNode node) => Service.IsSegmentCommentContainer(node);

        public static string GetScopeText(CommentScope scope) => Service.GetScopeText(scope);
    }
}
