/*
 * One value of a field, identified by its Guid and its name.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System;

    public class RestFieldValueItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
