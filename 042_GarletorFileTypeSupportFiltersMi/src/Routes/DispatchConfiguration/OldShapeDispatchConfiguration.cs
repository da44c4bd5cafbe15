/*
 * Builds, on first request, the route list for this dispatch configuration by resolving six route
 * types from the Container given at construction. It then caches that list in _routes, so each
 * later call to Routes() returns the same instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    #region Documentation Summary
	/**
	* <summary>
	* This class contains the dispatch Configuration for the old Shapes
	* </summary>
	*/
	#endregion
    internal class OldShapeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        #region Class Memeber declaration
        /// <summary>
        /// Held only so Routes() can resolve from it. Nothing is resolved until Routes() first
        /// runs, so a missing registration fails there, not in the constructor.
        /// </summary>
        private readonly Container _container;
		/// <summary>
		/// Null until the first Routes() call fills it.
		/// </summary>
		private List<IRoute<Entity>> _routes;
        #endregion

        public OldShapeDispatchConfiguration(Container container)
            : base()
        {
            _container = container;
        }
        #region Documentation Summary
		/**
		* <summary>
        * This will return list of routes needed for old shape.
		* </summary>
		* <returns> List of routes </returns>
		*/
		#endregion
		public List<IRoute<Entity>> Routes()
        {
            // The null-coalescing assignment resolves the routes once, and the entries keep the
            // order written here. Because every caller gets the same list, a change one caller
            // makes to it is seen by later callers.
            return _routes ?? (_routes = new List<IRoute<Entity>>
                                            {
                                                _container.Resolve<SetEntityHandledRoute>(),
                                                _container.Resolve<TextBoxContentDispatchRoute>(),
                                                _container.Resolve<OldShapeDispatchRoute>(),
                                                _container.Resolve<OldShapeRoute>(),
                                                _container.Resolve<TextPathRoute>(),
                                                _container.Resolve<SignatureLineRoute>()
                                            });
            
           
        }
    	
    }
}
