/*
 * Links a placeable in the document to a placeable in the memory, with an association type.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestPlaceableAssociation
    {
        public RestPlaceable Document { get; set; }
        public RestPlaceable Memory { get; set; }
        public string Type { get; set; }
    }
}
