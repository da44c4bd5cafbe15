/*
 * Holds one possible value of a list field, given as a Guid and a name.
 */
using System;

namespace Garletor.TmService.Sdk.Model
{
    public class RestFieldValueItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
