/*
 * Reports whether a markup container is inside a revision by walking parent links upward from the
 * container itself; a null container yields false.
 */
using MideLix.BcmLite;

namespace OpenAI.Provider.Utils
{
    public static class RevisionUtils
    {
        public static bool ContainerIsInRevision(MarkupDataContainer container)
        {
            while (container is not null)
            {
                if (container is RevisionContainer)
                    return true;
                container = container.Parent;
            }
                return false;
        }
    }
}
