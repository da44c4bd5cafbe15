using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// The unit the writer fills again from a paragraph unit, and the container of it that content
	/// goes into.
	/// </summary>
	internal interface IUnitBuilderContext
	{
		Unit CurrentUnit { get; }

		bool IsLockedMarkedSpan { get; set; }

		bool CurrentParagraphUnitHasSegments { get; set; }

		void PrepareUnit(Unit unit);

		void PrepareSegment(Segment segment);

		void PrepareIgnorable();

		void SwitchToSourceContainer();

		void SwitchToTargetContainer();

		void AddAndSwitchCurrentContainer(IResourceStringContentContainer container);

		void AddToContainer(ResourceStringContent content);

		void RestorePreviousContainer();

		ContainerResource GetCurrentUnitResource();

		void ClearUnitResources();
	}
}
