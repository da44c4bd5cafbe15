using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Describe a sortSpecification structure 
    /// </summary>
    public class RestSortSpecification
    {
        /// <summary>
        /// Sort criteria, kept in list order.
        /// </summary>
        public List<RestSortCriterium> Criteria { get; set; }
    }
}
