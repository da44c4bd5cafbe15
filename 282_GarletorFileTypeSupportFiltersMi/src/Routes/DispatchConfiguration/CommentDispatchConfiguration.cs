/*
 * Builds the handler list for comment content: comment dispatch, paragraph, table and comment
 * routes, then two MarkEntityAsHandledRoute instances, one per name array. As in the other
 * configurations, the list is resolved from the container on the first Routes call and cached.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
	internal class CommentDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Cached list, null until the first Routes call.
		/// </summary>
		private List<Action<Entity>> _routes;

		#region Route content
		/// <summary>
		/// Element names handed to one MarkEntityAsHandledRoute instance. The entries are compared
		/// as written.
		/// </summary>
		private readonly string[] _endnoteContent = 
		{ 
			"w:altChunk", 
			"w:bookmarkEnd", 
			"w:bookmarkStart", 
			"w:commentRangeEnd", 
			"w:commentRangeStart", 
			"w:customXml", 
			"w:p", 
			"w:permStart", 
			"w:permEnd", 
			"w:proofErr", 
			"w:sdt",
			"w:tbl"
		};

		/// <summary>
		/// Holds the same twelve names in the same order as _endnoteContent. Each array is passed
		/// to its own MarkEntityAsHandledRoute resolve call, the endnote array first.
		/// </summary>
		private readonly string[] _footnoteContent = 
		{ 
			"w:altChunk", 
			"w:bookmarkEnd", 
			"w:bookmarkStart", 
			"w:commentRangeEnd", 
			"w:commentRangeStart", 
			"w:customXml", 
			"w:p", 
			"w:permStart", 
			"w:permEnd", 
			"w:proofErr", 
			"w:sdt",
			"w:tbl"
		};

		#endregion
        public CommentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The list has no CommentsDispatchRoute and ends with the two marking routes rather
            // than a dispatch route.
            return _routes ?? (_routes = new List<Action<Entity>>() { 
                _container.Resolve<CommentDispatchRoute>().Handle,
                _container.Resolve<ParagraphDispatchRoute>().Handle,
                _container.Resolve<ParagraphRoute>().Handle,
                _container.Resolve<TableDispatchRoute>().Handle,				
				_container.Resolve<CommentRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(_endnoteContent).Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(_footnoteContent).Handle
            });
        }
    }
}
