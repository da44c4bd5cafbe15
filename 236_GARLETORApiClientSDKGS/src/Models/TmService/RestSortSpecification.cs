/*
 * The sort criteria, kept as a list in the order they are given.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestSortSpecification
    {
        public List<RestSortCriterium> Criteria { get; set; }
    }
}
