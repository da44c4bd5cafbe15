/*
 * Registers providers that always return a constant timestamp and username string, so runs using
 * this container do not depend on the clock or the logged-in account.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common.Configuration;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common.Configuration
{
	internal static class MemoQBaselineTestRegistry
	{
		public static void RegisterWith(Container container)
		{
			container.Register<ITimestampProvider>(c => new TestTimestampProvider());
			container.Register<ICurrentUsernameProvider>(c => new TestCurrentUsernameProvider());
		}
	}
}
