using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    #region Documentation Summary
	/**
	* <summary>
	* This class contains the dispatch configurations for the routes of old shape representations
	* </summary>
	*/
	#endregion
    internal class OldShapeRepresentationsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        #region Class Memeber declaration

		/// <summary>
		/// The container is only read when Routes is called, so it must be ready by then.
		/// </summary>
		private readonly Container _container;
		/// <summary>
		/// Null until the first call to Routes, after which it holds the same list for good.
		/// </summary>
		private List<IRoute<Entity>> _routes;
        #endregion

        public OldShapeRepresentationsDispatchConfiguration(Container container)
            : base()
        {
            _container = container;
        }
        #region Documentation Summary
		/**
		* <summary>
        * This method will return list of routes which are to be followed on finding old shape representation. 
		* </summary>
		* <returns> List of routes </returns>
		*/
		#endregion
		public List<IRoute<Entity>> Routes()
        {
            // Unlike the old shape list, TextBoxContentDispatchRoute comes before
            // SetEntityHandledRoute here. Swapping the two changes which route meets an entity
            // first. Each dispatch route is listed just ahead of its matching route. The list is
            // built once and cached.
            return _routes ?? (_routes = new List<IRoute<Entity>>
                                            {
                                                _container.Resolve<TextBoxContentDispatchRoute>(),
                                                _container.Resolve<SetEntityHandledRoute>(),
                                                _container.Resolve<OldShapeRepresentationsDispatchRoute>(),
                                                _container.Resolve<OldShapeRepresentationsRoute>()
                                            });
        }
    }
}
