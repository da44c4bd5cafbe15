/*
 * Iterator position given by a 64-bit hash and a 32-bit translation unit id.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;

    public class RestPositionIterator
    {
        public Int64 Hash { get; set; }
        public Int32 TuId { get; set; }
    }
}
