/*
 * Edit action that renames a field from one name to another, with a string map for picklist values
 * and a constant Type.
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestEditActionRenameField : IRequestEditAction
    {
        public string FromName { get; set; }

        public string ToName { get; set; }

        public Dictionary<string, string> PicklistValueMap { get; set; }

        public string Type
        {
            get { return "RenameField"; }
        }
    }
}
