/*
 * A placeable of a given type, with its token index in the source and in the target.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestPlaceable
    {
        public int SourceTokenIndex { get; set; }
        public int TargetTokenIndex { get; set; }
        public string Type { get; set; }
    }
}
