/*
 * Holds one page of items of type T together with a Count value.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model
{
    public class RestPagedResponse<T>
    {
        public List<T> Items { get; set; }
        public int Count { get; set; }
    }
}
