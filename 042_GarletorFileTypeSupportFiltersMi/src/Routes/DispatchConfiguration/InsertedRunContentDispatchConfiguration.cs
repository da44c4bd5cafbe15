/*
 * Builds, once per instance, the list of twenty routes used for content inside an inserted run,
 * resolving each from the shared container. Nineteen of them are resolved by type alone. The
 * mark-as-handled route is also given a fixed array of element names. The list is kept in a field
 * so later calls reuse it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
	internal class InsertedRunContentDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;
		/// <summary>
		/// Fifty qualified element names, with the w: prefix for WordprocessingML and m: for Office
		/// Math. They are passed only to the mark-as-handled route when the list is first built.
		/// Editing this array after that first build has no effect on the routes already resolved.
		/// </summary>
		private readonly string[] _paragraphUnitContent = { "m:acc", "m:bar", "w:dir", "w:bdo", "w:bookmarkEnd", "w:bookmarkStart",
			"m:borderBox", "m:box", "w:commentRangeEnd", "w:commentRangeStart", "w:contentPart", "w:customXmlDelRangeEnd",
			"w:customXmlDelRangeStart", "w:customXmlInsRangeEnd", "w:customXmlInsRangeStart", "w:customXmlMoveFromRangeEnd",
			"w:customXmlMoveFromRangeStart", "w:customXmlMoveToRangeEnd", "w:customXmlMoveToRangeStart", "w:del", "m:d", "m:eqArr",
			"m:f", "m:groupChr", "w:ins", "m:limLow", "m:limUpp", "m:func", "m:m", "w:moveFromRangeEnd", "w:moveFromRangeStart",
			"w:moveFrom", "w:moveToRangeEnd", "w:moveToRangeStart", "w:moveTo", "m:nary", "m:oMath", "m:oMathPara", "w:permEnd",
			"w:permStart", "m:phant", "m:sPre", "w:proofErr", "m:rad", "m:r", "w:r", "w:sdt", "m:sSub", "m:sSubSup", "m:sSup" };

		public InsertedRunContentDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The null check makes resolution lazy. Nothing is taken from the container until the
			// first call, and the filled field is never reset.
			if (_routes == null)
			{
				// The entries stay in the order written here. The mark-as-handled route sits after
				// the content-control routes and before the deleted- and inserted-run routes.
				// Anything that walks the list in sequence meets them in that order.
				_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<Parser.Field.ComplexFieldBatchRoute>(),
					_container.Resolve<Parser.TextRunDispatchRoute>(), 
					_container.Resolve<Parser.TextRunRoute>(), 
					_container.Resolve<Parser.RubyTagDispatchRoute>(),
					_container.Resolve<Parser.TableRunStatusCollectorRoute>(),
					_container.Resolve<Parser.CommentRangeRoute>(),
					_container.Resolve<Parser.Equation.OfficeMathParagraphDispatchRoute>(), 
					_container.Resolve<Parser.Equation.OfficeMathParagraphRoute>(),
					_container.Resolve<Parser.Equation.OfficeMathDispatchRoute>(),
					_container.Resolve<Parser.Equation.OfficeMathRoute>(),
					_container.Resolve<Parser.SmartTagDispatchRoute>(),
					_container.Resolve<Parser.ContentControls.StructuredDocumentTagDispatchRoute>(),
					_container.Resolve<Parser.ContentControls.StructuredDocumentTagRoute>(),
					_container.Resolve<Parser.ContentControls.CustomTrackChangesRoute>(),
					_container.Resolve<Parser.MarkEntityAsHandledRoute, string[]>(_paragraphUnitContent),
					_container.Resolve<Parser.DeletedRunContentRoute>(),
					_container.Resolve<Parser.InsertedRunContentDispatchRoute>(),
					_container.Resolve<Parser.InsertedRunContentRoute>(), 
					_container.Resolve<Parser.Field.SimpleFieldDispatchRoute>(),
					_container.Resolve<Parser.PermissionRoute>()
				};
			}
			// The returned list is the cached field itself, so changes a caller makes to it are
			// seen by every later caller of this instance.
			return _routes;
		}
	}
}
