/*
 * On the closing handoutMaster tag, enters a garletor:masterpage structure context tagged with the
 * part's relationship target. It then visits each element of the current handout master's content
 * with SlideContentVisitor and leaves that context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal class HandoutMasterRoute : IRoute<Entity>
	{
		private readonly SlideContentVisitor _slideContentVisitor;
		private readonly HandoutMasterContext _handoutMasterContext;
		private readonly ContextInfoService _contextInfoService;

		public HandoutMasterRoute(SlideContentVisitor slideContentVisitor, HandoutMasterContext handoutMasterContext, ContextInfoService contextInfoService)
		{
			_slideContentVisitor = slideContentVisitor;
			_handoutMasterContext = handoutMasterContext;
			_contextInfoService = contextInfoService;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("handoutMaster")) return false;

			// Start tags are rejected, so the content is visited once, when the element closes.
			if (!entity.IsEndTag()) return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			EnterHandoutMasterStructureInfo();

			// PrepareHandoutMaster must have set CurrentHandoutMaster before this end tag arrives.
			// If it is still null, reading Content throws a NullReferenceException.
			foreach (var element in _handoutMasterContext.CurrentHandoutMaster.Content)
			{
				element.AcceptVisitor(_slideContentVisitor);
			}

			LeaveHandoutMasterStructureInfo();
		}

		private void LeaveHandoutMasterStructureInfo()
		{
			_contextInfoService.LeaveCurrentContextAndStructureInfo();
		}

		private void EnterHandoutMasterStructureInfo()
		{
			var contextInfo = _contextInfoService.EnterContextAndSetStructureInfo("garletor:masterpage", null);
			contextInfo.SetMetaData(HandoutMasterConstants.HandoutMasterRelativePathMetaKey, _handoutMasterContext.CurrentHandoutMaster.Relationship.Target);
		}
	}
}
