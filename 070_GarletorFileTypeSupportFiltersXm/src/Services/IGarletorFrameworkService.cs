using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	/// <summary>
	/// The framework as the parser's consumers see it: they make bilingual content only through
	/// these factories, and paragraph units go to Output.
	/// </summary>
	public interface IGarletorFrameworkService
	{
		IText CreateText(string text);

		IPlaceholderTag CreatePlaceholderTag(string tagContent);

		ITagPair CreateTagPair(string startTagContent, string endTagContent);

		/// <summary>
		/// A container of its own, in no paragraph unit, that content is gathered in.
		/// </summary>
		IAbstractMarkupDataContainer CreateContainer();

		ILockedContent CreateLockedContent();

		IContextInfo CreateContextInfo(string contextType);

		IContextProperties CreateContextProperties();

		ICommentProperties CreateCommentProperties();

		IComment CreateComment(string text);

		IStructureInfo CreateStructureInfo(IContextInfo contextInfo, bool mustUseDisplayName);

		IParagraphUnit CreateParagraphUnit();

		IParagraphUnit CreateParagraphUnit(IContextProperties contextProperties);

		/// <summary>
		/// A paragraph unit that holds no localizable content.
		/// </summary>
		IParagraphUnit CreateStructureParagraphUnit();

		/// <summary>
		/// Where the parser's paragraph units go.
		/// </summary>
		IBilingualContentHandler Output { get; }
	}
}
