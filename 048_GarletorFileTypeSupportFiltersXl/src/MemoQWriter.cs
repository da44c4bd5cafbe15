using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common.Configuration;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ
{
    /// <summary>
    /// The XLIFF writer with the memoQ status settings read too, for the status consumers the
    /// registry gives them to.
    /// </summary>
    internal class MemoQWriter : Writer
    {
        public MemoQWriter(Container container, IMessageBusConfiguration messageBusConfiguration)
            : base(container, messageBusConfiguration)
        {
        }

        public override void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            base.InitializeSettings(settingsBundle, configurationId);
            var memoQSegmentStatusSettings = new MemoQSegmentStatusSettings();
            memoQSegmentStatusSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            MemoQRegistry.MemoQSegmentStatusSettings = memoQSegmentStatusSettings;
        }
    }
}
