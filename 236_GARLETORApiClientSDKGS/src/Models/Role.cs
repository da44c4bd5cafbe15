/*
 * A role with its id, name, full permission objects and a protected flag.
 */
using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class Role
    {
        public Guid UniqueId { get; set; }

        public string Name { get; set; }

        public List<Permission> Permissions { get; set; }

        public bool IsProtected { get; set; }
    }

}
