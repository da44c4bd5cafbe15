/*
 * Gives each property kind a factory method that returns a new object. Only start and placeholder
 * tag properties are given an id here, taken from one counter shared by every call on the same
 * factory; end, structure and other tag properties are not given one.
 */
using System.Globalization;
using System.Threading;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Creates the properties content items are made with; formatting comes from its formatting item factory. Each
    /// start and placeholder tag gets an id when it is created, unique among the tags this factory makes.
    /// </summary>
    public class PropertiesFactory : IPropertiesFactory
    {
        /// <summary>
        /// The last number handed out; it is 0 until the first tag, so ids run 1, 2, 3 and so on.
        /// </summary>
        private int _lastTagId;

        /// <summary>
        /// Defaults to a new FormattingItemFactory and can be replaced by setting it.
        /// </summary>
        public IFormattingItemFactory FormattingItemFactory { get; set; } = new FormattingItemFactory();

        public ITextProperties CreateTextProperties(string text) => new TextProperties(text);

        public IStartTagProperties CreateStartTagProperties(string tagContent) => new StartTagProperties(tagContent) { TagId = NextTagId() };

        public IEndTagProperties CreateEndTagProperties(string tagContent) => new EndTagProperties(tagContent);

        /// <summary>
        /// NativeToBilingualConverter.ToPlaceholderProperties calls this and then copies the
        /// original tag's properties over it, so the id made here is replaced by that tag's id.
        /// </summary>
        public IPlaceholderTagProperties CreatePlaceholderTagProperties(string tagContent) => new PlaceholderTagProperties(tagContent) { TagId = NextTagId() };

        public IStructureTagProperties CreateStructureTagProperties(string tagContent) => new StructureTagProperties(tagContent);

        public ILockedContentProperties CreateLockedContentProperties(LockTypeFlags lockType) => new LockedContentProperties(lockType);

        public IContextProperties CreateContextProperties() => new ContextProperties();

        public IContextInfo CreateContextInfo(string contextType) => new ContextInfo(contextType);

        public IStructureInfo CreateStructureInfo() => new StructureInfo();

        public IStructureInfo CreateStructureInfo(IContextInfo contextInfo, bool mustUseDisplayName, IStructureInfo parentStructure)
        {
            return new StructureInfo(contextInfo, mustUseDisplayName, parentStructure);
        }

        public ISubSegmentProperties CreateSubSegmentProperties(int startOffset, int length) => new SubSegmentProperties(startOffset, length);

        public ICommentProperties CreateCommentProperties() => new CommentProperties();

        public IComment CreateComment(string text, string author, Severity severity) => new Comment(text, author, severity);

        public IRevisionProperties CreateRevisionProperties(RevisionType type) => new RevisionProperties(type);

        public IRevisionProperties CreateFeedbackProperties(RevisionType type) => new FeedbackProperties(type);

        public ICustomInfoProperties CreateCustomInfoProperties() => new CustomInfoProperties();

        public IDependencyFileProperties CreateDependencyFileProperties(string currentFilePath) => new DependencyFileProperties(currentFilePath);

        /// <summary>
        /// Interlocked.Increment makes the step atomic, so calls on several threads still get
        /// distinct numbers. The number is written with the invariant culture, so the id is plain
        /// digits; the third call, for example, gives "3".
        /// </summary>
        private TagId NextTagId() => new TagId(Interlocked.Increment(ref _lastTagId).ToString(CultureInfo.InvariantCulture));
    }
}
