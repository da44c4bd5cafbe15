/*
 * One sort rule: a field name and its direction as text.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestSortCriterium
    {
        public string FieldName { get; set; }
        public string Direction { get; set; }
    }
}
