/*
 * Builds the ordered handler list for content under a deleted run. It holds text-run,
 * comment-range, smart-tag and content-control routes, then a route that marks the listed
 * paragraph-level elements as handled, then the deleted-run dispatch and route pair. Routes are
 * resolved from the container on the first call to Routes and cached, so every later call returns
 * the same list object.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class DeletedRunContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        //Itentified paragraph unit content
        private readonly string[] _paragraphUnitContent = new[]
        {
            "m:acc", "m:bar", "w:dir", "w:bdo", "w:bookmarkEnd", "w:bookmarkStart", "m:borderBox", "m:box",
            "w:commentRangeEnd", "w:commentRangeStart", "w:contentPart", "w:customXmlDelRangeEnd",
            "w:customXmlDelRangeStart", "w:customXmlInsRangeEnd", "w:customXmlInsRangeStart",
            "w:customXmlMoveFromRangeEnd", "w:customXmlMoveFromRangeStart", "w:customXmlMoveToRangeEnd",
            "w:customXmlMoveToRangeStart", "w:del", "m:d", "m:eqArr", "m:f", "m:groupChr", "w:ins", "m:limLow",
            "m:limUpp", "m:func", "m:m", "w:moveFromRangeEnd", "w:moveFromRangeStart", "w:moveFrom", "w:moveToRangeEnd",
            "w:moveToRangeStart", "w:moveTo", "m:nary", "m:oMath", "m:oMathPara", "w:permEnd", "w:permStart", "m:phant",
            "m:sPre", "w:proofErr", "m:rad", "m:r", "w:r", "w:sdt", "m:sSub", "m:sSubSup", "m:sSup"
        };

        public DeletedRunContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // A non-null field means the list was already built, and returning it keeps the
            // container from resolving a second set of routes.
            if (_routes != null) return _routes;

            _routes = new List<Action<Entity>>
            {
                //Text
                _container.Resolve<TextRunDispatchRoute>().Handle,
                _container.Resolve<TextRunRoute>().Handle,
                //Comment
                _container.Resolve<CommentRangeRoute>().Handle,
                //Smart Tag
                _container.Resolve<SmartTagDispatchRoute>().Handle,
				//Structured Document Tag (aka. Content control)
				_container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
			    _container.Resolve<StructuredDocumentTagRoute>().Handle,
				//Ommit the paragraph unit content with parent run
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(_paragraphUnitContent).Handle,
				_container.Resolve<DeletedRunContentDispatchRoute>().Handle,
				_container.Resolve<DeletedRunContentRoute>().Handle
            };
            return _routes;
        }
    }
}
