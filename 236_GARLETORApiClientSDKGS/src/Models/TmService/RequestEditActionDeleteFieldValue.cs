/*
 * Edit action that names the fields whose values are deleted; its Type is the constant
 * "DeleteFieldValue".
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestEditActionDeleteFieldValue : IRequestEditAction
    {
        public List<string> FieldNames { get; set; }

        public string Type
        {
            get { return "DeleteFieldValue"; }
        }
    }
}
