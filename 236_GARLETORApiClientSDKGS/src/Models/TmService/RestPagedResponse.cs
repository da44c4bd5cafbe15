/*
 * One page of items of type T, together with a Count value.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestPagedResponse<T>
    {
        public List<T> Items { get; set; }
        public int Count { get; set; }
    }
}
