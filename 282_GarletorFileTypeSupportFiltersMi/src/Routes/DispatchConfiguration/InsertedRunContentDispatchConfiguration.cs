/*
 * Builds the handler list for content under an inserted run. It holds text-run, comment-range and
 * smart-tag routes, then a route that marks the listed paragraph-level elements as handled, then
 * the deleted-run content route and the inserted-run dispatch and route pair. Unlike the
 * deleted-run list, it resolves no content-control routes. The list is built on the first call to
 * Routes and then cached.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class InsertedRunContentDispatchConfiguration : IDispatchRoutesConfiguration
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

        public InsertedRunContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes != null) return _routes;

            // Entries keep list order, so the name-marking route sits after the text, comment and
            // smart-tag routes and before the run-content routes.
            _routes = new List<Action<Entity>>
            {
                //Text
                _container.Resolve<TextRunDispatchRoute>().Handle,
                _container.Resolve<TextRunRoute>().Handle,
                //Comment
                _container.Resolve<CommentRangeRoute>().Handle,
                //Smart Tag
                _container.Resolve<SmartTagDispatchRoute>().Handle,
                //Ommit the paragraph unit content with parent run
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_paragraphUnitContent).Handle,
				_container.Resolve<DeletedRunContentRoute>().Handle,
				_container.Resolve<InsertedRunContentDispatchRoute>().Handle,
				_container.Resolve<InsertedRunContentRoute>().Handle
			};
            return _routes;
        }
    }
}
