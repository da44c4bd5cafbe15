/*
 * Registers test implementations of the timestamp and current-username providers in the given
 * container, so code that resolves those interfaces from it receives the test versions.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Configuration
{
    internal class MemoQBaselineTestRegistry
    {
        public static void RegisterWith(Container container)
        {
            // The factory ignores its container argument and constructs the provider directly.
            container.Register<ITimestampProvider>(c => new TestTimestampProvider());
            container.Register<ICurrentUsernameProvider>(c => new TestCurrentUsernameProvider());
        }
    }
}
