/*
 * Supplies the ordered list of entity handlers used while the simple-field dispatch configuration
 * is active. Each route is resolved from the container, and its Handle method is exposed as an
 * Action<Entity>. The list is built on the first Routes() call and cached in _routes, so later
 * calls return the same delegates, bound to the same route objects. The text-run routes come
 * first, then a route that receives the fixed array of known element names, then the simple-field
 * dispatch route and the simple-field route.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class SimpleFieldDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Prefixed element names passed to MarkEntityAsHandledRoute when it is resolved. Each
        /// entry keeps its w:, m: or w14: prefix exactly as written, so a new name must be added
        /// with the prefix the entity carries.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            "m:acc",
            "m:bar",
            "w:dir",
            "w:bdo",
            "w:bookmarkStart",
            "w:bookmarkEnd",
            "m:borderBox",
            "m:box",
            "w:commentRangeStart",
            "w:commentRangeEnd",
            "w:contentPart",
            "w14:customXmlConflictDelRangeStart",
            "w14:customXmlConflictDelRangeEnd",
            "w14:customXmlConflictInsRangeStart",
            "w14:customXmlConflictInsRangeEnd",
            "w:customXmlDelRangeStart",
            "w:customXmlDelRangeEnd",
            "w:customXmlInsRangeStart",
            "w:customXmlInsRangeEnd",
            "w:customXmlMoveToRangeStart",
            "w:customXmlMoveToRangeEnd",
            "w:customXmlMoveFromRangeStart",
            "w:customXmlMoveFromRangeEnd",
            "w:customXml",
            "w:del",
            "m:d",
            "m:eqArr",
            "w:fldData",
            "m:f",
            "m:groupChr",
            "w:hyperlink",
            "w:ins",
            "m:limLow",
            "m:limUpp",
            "m:func",
            "m:m",
            "w:moveToRangeStart",
            "w:moveToRangeEnd",
            "w:moveTo",
            "w:moveFromRangeStart",
            "w:moveFromRangeEnd",
            "w:moveFrom",
            "m:nary",
            "m:oMath",
            "m:oMathPara",
            "w:permStart",
            "w:permEnd",
            "m:phant",
            "m:sPre",
            "w:proofErr",
            "m:rad",
            "m:r",
            "w:r",
            "w14:conflictDel",
            "w14:conflictIns",
            "w:sdt",
            "w:fldSimple",
            "w:subDoc",
            "m:sSub",
            "m:sSubSup",
            "m:sSup"
        };

        /// <summary>
        /// Null until Routes() first runs; after that it holds the cached list.
        /// </summary>
        private List<Action<Entity>> _routes;
        public SimpleFieldDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The null-coalescing assignment builds and stores the list only while _routes is
            // null. List order follows the initializer order. MarkEntityAsHandledRoute receives
            // _knownEntities through the Resolve overload that takes a constructor argument.
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<TextRunDispatchRoute>().Handle,
                _container.Resolve<TextRunRoute>().Handle,
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                _container.Resolve<SimpleFieldDispatchRoute>().Handle,
                _container.Resolve<SimpleFieldRoute>().Handle,
            });
            
        }
    }
}
