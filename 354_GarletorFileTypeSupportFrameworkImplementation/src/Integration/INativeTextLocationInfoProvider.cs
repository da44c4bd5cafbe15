using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Traces a location in a native file a component wrote (such as the place a message is about) back to
    /// the bilingual content it came from.
    /// </summary>
    public interface INativeTextLocationInfoProvider
    {
        LocationInfo GetLocationInfo(NativeTextLocation nativeLocation);
    }
}
