/*
 * Creates the property objects that content items are built from: text, the four tag kinds, locked
 * content, contexts and structure levels, comments, revisions and feedback, custom info and
 * dependency files. A parser reaches it through INativeFileParser.PropertiesFactory and fills in
 * each object it gets back.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Creates the properties content items are made with.
    /// </summary>
    public interface IPropertiesFactory
    {
        IFormattingItemFactory FormattingItemFactory { get; set; }

        ITextProperties CreateTextProperties(string text);

        IStartTagProperties CreateStartTagProperties(string tagContent);

        IEndTagProperties CreateEndTagProperties(string tagContent);

        IPlaceholderTagProperties CreatePlaceholderTagProperties(string tagContent);

        IStructureTagProperties CreateStructureTagProperties(string tagContent);

        /// <summary>
        /// LockTypeFlags is a flags enum, so lock reasons combine; for example, Structure | Manual
        /// gives 5.
        /// </summary>
        ILockedContentProperties CreateLockedContentProperties(LockTypeFlags lockType);

        IContextProperties CreateContextProperties();

        IContextInfo CreateContextInfo(string contextType);

        IStructureInfo CreateStructureInfo();

        /// <summary>
        /// The parent argument links the new level to the level it sits in, through
        /// ParentStructure.
        /// </summary>
        IStructureInfo CreateStructureInfo(IContextInfo contextInfo, bool mustUseDisplayName, IStructureInfo parentStructure);

        /// <summary>
        /// The offset and length mark a localizable part within a tag's content.
        /// </summary>
        ISubSegmentProperties CreateSubSegmentProperties(int startOffset, int length);

        ICommentProperties CreateCommentProperties();

        IComment CreateComment(string text, string author, Severity severity);

        IRevisionProperties CreateRevisionProperties(RevisionType type);

        /// <summary>
        /// Properties of feedback (a revision marker of one of the feedback types).
        /// </summary>
        IRevisionProperties CreateFeedbackProperties(RevisionType type);

        ICustomInfoProperties CreateCustomInfoProperties();

        IDependencyFileProperties CreateDependencyFileProperties(string currentFilePath);
    }
}
