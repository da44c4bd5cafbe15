/*
 * Edit action that deletes all field values, with a flag for system fields and a fixed Type
 * string.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RequestEditActionDeleteAllFieldValues : IRequestEditAction
    {
        public bool DeleteSystemFields { get; set; }

        public string Type
        {
            get { return "DeleteAllFieldValues"; }
        }
    }
}
