using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// A delegate correponding to a method to perform validation for a terget segment on the segment overwrite mode.
    /// </summary>
    /// <param name="targetSegment">The target segment</param>
    /// Used to decide if we should be doing the segment overwrite stuff.
    public delegate bool ValidateSegmentOverwriteDelegate(ISegment targetSegment);
}
