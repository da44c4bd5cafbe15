/*
 * Declares an action bound under the identifier TranslateActiveSegmentAction that adds no behavior
 * beyond its base class.
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
    [BindActionAttribute("TranslateActiveSegmentAction")]
    public class TranslateActiveSegmentAction : AbstractBindedAction
    {
    }
}
