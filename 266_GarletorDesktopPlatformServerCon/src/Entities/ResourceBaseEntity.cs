/*
 * Item subtype recording a resource's optional unique id and its parent resource group by path and
 * id.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    public class ResourceBaseEntity : Item
    {
        public Guid? UniqueId { get; set; }
        public string ParentResourceGroupPath { get; set; }

        public Guid ResourceGroupId { get; set; }
    }
}
