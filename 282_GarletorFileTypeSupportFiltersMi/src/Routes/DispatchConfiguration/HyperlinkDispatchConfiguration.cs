/*
 * Builds the dispatch list used inside a hyperlink: eleven route handlers resolved from the
 * container. They cover text runs, bookmarks, comment ranges, Office Math and structured document
 * tags, plus MarkEntityAsHandledRoute, which receives a long array of entity names. The list is
 * created on the first Routes call and cached in a field, so each route is resolved once per
 * configuration instance. BidiOverrideAndEmbeddedRoute comes after the name-based route, even
 * though the bidirectional embed and override names are also in that array.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    /// <summary>
    /// Implements IDispatchRoutesConfiguration; Routes is its only public member besides the
    /// constructor.
    /// </summary>
    internal class HyperlinkDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// The container is kept so that resolving the routes can wait until Routes is called.
        /// </summary>
        private readonly Container _container;
        private List<Action<Entity>> _routes;
        /// <summary>
        /// Entity names passed to MarkEntityAsHandledRoute. They span revision, move and custom XML
        /// range markers, permissions, bookmarks, comment ranges, math structures such as
        /// fractions, radicals, n-ary operators, matrices and scripts, and run-level elements. Most
        /// entries come from WordmlConstants.Entities; the plain run element is written as the
        /// literal "w:r".
        /// </summary>
        private readonly string[] _knownEntities = {WordmlConstants.Entities.Accent,
                                                    WordmlConstants.Entities.Bar,
                                                    WordmlConstants.Entities.BidirectionalEmbed,
                                                    WordmlConstants.Entities.BidirectionalOverride,
                                                    WordmlConstants.Entities.Bookmark,
                                                    WordmlConstants.Entities.BookmarkEnd,
                                                    WordmlConstants.Entities.BorderBox,
                                                    WordmlConstants.Entities.Box,
                                                    WordmlConstants.Entities.CommentRangeEnd,
                                                    WordmlConstants.Entities.CommentRangeStart,
                                                    WordmlConstants.Entities.ContentPart,
                                                    WordmlConstants.Entities.CustomXmlConflictDelRangeEnd,
                                                    WordmlConstants.Entities.CustomXmlConflictDelRangeStart,
                                                    WordmlConstants.Entities.CustomXmlConflictInsRangeEnd,
                                                    WordmlConstants.Entities.CustomXmlConflictInsRangeStart,
                                                    WordmlConstants.Entities.CustomXmlDeletionRangeEnd,
                                                    WordmlConstants.Entities.CustomXmlDeletionRangeStart,
                                                    WordmlConstants.Entities.CustomXmlInsertRangeEnd,
                                                    WordmlConstants.Entities.CustomXmlInsertRangeStart,
                                                    WordmlConstants.Entities.CustomXmlMoveFromRangeEnd,
                                                    WordmlConstants.Entities.CustomXmlMoveFromRangeStart,
                                                    WordmlConstants.Entities.CustomXmlMoveToRangeEnd,
                                                    WordmlConstants.Entities.CustomXmlMoveToRangeStart,
                                                    WordmlConstants.Entities.CustomXml,
                                                    WordmlConstants.Entities.Deletion,
                                                    WordmlConstants.Entities.DelimiterObject,
                                                    WordmlConstants.Entities.EquationArray,
                                                    WordmlConstants.Entities.Fraction,
                                                    WordmlConstants.Entities.GroupChar,
                                                    WordmlConstants.Entities.Hyperlink,
                                                    WordmlConstants.Entities.Insert,
                                                    WordmlConstants.Entities.LowerLimit,
                                                    WordmlConstants.Entities.UpperLimit,
                                                    WordmlConstants.Entities.Func,
                                                    WordmlConstants.Entities.Matrix,
                                                    WordmlConstants.Entities.MoveFromRangeStart,
                                                    WordmlConstants.Entities.MoveFromRangeEnd,
                                                    WordmlConstants.Entities.MoveFrom,
                                                    WordmlConstants.Entities.MoveToRangeEnd,
                                                    WordmlConstants.Entities.MoveToRangeStart,
                                                    WordmlConstants.Entities.MoveTo,
                                                    WordmlConstants.Entities.Nary,
                                                    WordmlConstants.Entities.OfficeMath,
                                                    WordmlConstants.Entities.OfficeMathPara,
                                                    WordmlConstants.Entities.PermissionEnd,
                                                    WordmlConstants.Entities.PermissionStart,
                                                    WordmlConstants.Entities.Phantom,
                                                    WordmlConstants.Entities.Prescript,
                                                    WordmlConstants.Entities.ProofErrorAnchor,
                                                    WordmlConstants.Entities.RadicalContainer,
                                                    WordmlConstants.Entities.EquationRun,
                                                    "w:r",
                                                    WordmlConstants.Entities.ConflictDeletion,
                                                    WordmlConstants.Entities.ConflictInsert,
                                                    WordmlConstants.Entities.StructuredDocumentTag,
                                                    WordmlConstants.Entities.SimpleField,
                                                    WordmlConstants.Entities.SubDoc,
                                                    WordmlConstants.Entities.Subscript,
                                                    WordmlConstants.Entities.SubSuperScript,
                                                    WordmlConstants.Entities.SuperScript};

        /// <summary>
        /// The constructor only stores the container; nothing is resolved here.
        /// </summary>
        public HyperlinkDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // On the first call the container resolves every route and the list is stored. Later
            // calls return the same list, so every route resolved here lives as long as this
            // configuration.
            return _routes ??
                   (_routes =
                       new List<Action<Entity>>
                       {
                           _container.Resolve<TextRunDispatchRoute>().Handle,
                           _container.Resolve<HyperlinkDispatchRoute>().Handle,
                           _container.Resolve<BookmarkRoute>().Handle,
                           _container.Resolve<HyperlinkRoute>().Handle,
                           _container.Resolve<CommentRangeRoute>().Handle,
                           _container.Resolve<OfficeMathDispatchRoute>().Handle,
                           _container.Resolve<OfficeMathRoute>().Handle,
                           _container.Resolve<StructuredDocumentTagRoute>().Handle,
                           _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                           _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                           _container.Resolve<BidiOverrideAndEmbeddedRoute>().Handle
                       });
        }
    }
}
