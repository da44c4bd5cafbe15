using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// The paragraph unit the parser builds from the current unit and the container its content goes
	/// into.
	/// </summary>
	internal interface IParagraphUnitBuilderContext
	{
		IParagraphUnit CurrentParagraphUnit { get; }

		bool IsUnitLocked { get; set; }

		bool IsInLockedContent { get; set; }

		/// <summary>
		/// False once a segment of the unit says it may not be segmented again.
		/// </summary>
		bool CanResegment { get; set; }

		Direction SourceTextDirection { get; set; }

		Direction TargetTextDirection { get; set; }

		void SetFileId(string fileId);

		void PrepareParagraphUnit(IParagraphUnit paragraphUnit);

		void InitializeCanResegmentProperties();

		void AddMetadata(string key, string value);

		void PrepareComments(ICommentProperties commentProperties);

		void AddComment(IComment comment);

		void SwitchToSource();

		void SwitchToTarget();

		void AddToCurrentContainer(IAbstractMarkupData markupData);

		void AddAndSwitchCurrentContainer(IAbstractMarkupDataContainer container);

		void AddAndSwitchToLockedContentContainer(ILockedContent lockedContent);

		void RestorePreviousContainer();
	}
}
