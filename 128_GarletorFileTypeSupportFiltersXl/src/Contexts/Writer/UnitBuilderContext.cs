/*
 * Builds the resources of one XLIFF unit. PrepareUnit clears the unit and makes it current.
 * PrepareSegment or PrepareIgnorable then adds a resource, and SwitchToSourceContainer or
 * SwitchToTargetContainer picks where content goes. Nested content is entered with
 * AddAndSwitchCurrentContainer and left with RestorePreviousContainer, so inline content returns
 * to its parent container.
 */
#region Using Directives

using System.Collections.Generic;
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	internal class UnitBuilderContext : IUnitBuilderContext
	{
		#region Private members

		/// <summary>
		/// Holds the outer containers; each AddAndSwitchCurrentContainer push must be matched by
		/// one RestorePreviousContainer pop.
		/// </summary>
		private readonly Stack<IResourceStringContentContainer> _resourceStringContentContainer;
		private Unit _currentUnit;
		private ContainerResource _unitResource;
		private IResourceStringContentContainer _currentContainer;

		#endregion

		#region Properties
		public Unit CurrentUnit => _currentUnit;
		public bool IsLockedMarkedSpan { get; set; }
		public bool CurrentParagraphUnitHasSegments { get; set; }
		#endregion

		#region Constructors

		public UnitBuilderContext()
		{
			_resourceStringContentContainer = new Stack<IResourceStringContentContainer>();
		}

		#endregion

		#region Public methods

		public void PrepareUnit(Unit unit)
		{
			unit.Resources.Clear();
			_currentUnit = unit;
		}

		public void PrepareSegment(Segment segment)
		{
			_unitResource = segment;
			_currentUnit.Resources.Add(_unitResource);
		}

		public void PrepareIgnorable()
		{
			// The ignorable is created here with fresh empty source and target, whereas a segment
			// is supplied by the caller.
			_unitResource = new Ignorable
			{
				Source = new Localization.Xliff.OM.Core.Source(),
				Target = new Localization.Xliff.OM.Core.Target()
			};

			_currentUnit.Resources.Add(_unitResource);

			SetPreserveSpaceAttribute();
		}

		public void SwitchToSourceContainer()
		{
			_currentContainer = _unitResource.Source;
		}

		public void SwitchToTargetContainer()
		{
			_currentContainer = _unitResource.Target;
		}

		public void AddAndSwitchCurrentContainer(IResourceStringContentContainer container)
		{
			// Only a container that is also ResourceStringContent is added as a child of the
			// current container; any other container becomes current without being added.
			if (container is ResourceStringContent content)
			{
				AddToContainer(content);
			}

			_resourceStringContentContainer.Push(_currentContainer);
			_currentContainer = container;
		}

		public void AddToContainer(ResourceStringContent content)
		{
			_currentContainer.Text.Add(content);
		}

		public void RestorePreviousContainer()
		{
			// Pop throws if there was no matching push.
			_currentContainer = _resourceStringContentContainer.Pop();
		}

		public ContainerResource GetCurrentUnitResource()
		{
			return _unitResource;
		}
		#endregion

		#region Private method
		private void SetPreserveSpaceAttribute()
		{
			SetPreserveSpaceAttribute(_unitResource.Source);
			SetPreserveSpaceAttribute(_unitResource.Target);
		}

		private void SetPreserveSpaceAttribute(ResourceString resourceString)
		{
			if (resourceString.Space != Preservation.Preserve)
			{
				resourceString.Space = Preservation.Preserve;
			}
		}

		/// <summary>
		/// Leaves the resource field pointing at the last added resource, so GetCurrentUnitResource
		/// may still return a removed resource.
		/// </summary>
		public void ClearUnitResources()
		{
			_currentUnit.Resources.Clear();
		}
		#endregion
	}
}
