using System.Drawing;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Verification.Api;
using Garletor.Verification.TagVerifier.Processors;

namespace Garletor.Verification.TagVerifier
{
	/// <summary>
	/// The tag verifier as the program runs it over each file: for every segment it matches the target's
	/// tags to the source's and runs the checks its settings switch on, reporting what they find through the
	/// framework's message reporter; the content goes on to the next processor unchanged.
	/// </summary>
	[GlobalVerifier(SettingsConstants.TagVerifierId, "TagVerifier_Name", "TagVerifier_Description")]
	public class TagVerifierMain : AbstractBilingualContentProcessor, IGlobalVerifier, ISettingsAware
	{
		private Settings _settings = new Settings();

		public string Name => StringResources.TagVerifier_Name;

		public string Description => StringResources.TagVerifier_Description;

		public Icon Icon => null;

		public string SettingsId => SettingsConstants.TagVerifierSettingsGroupId;

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
		{
			_settings = settingsBundle.GetSettingsGroup<Settings>(SettingsId);
		}

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			if (!paragraphUnit.IsStructure)
			{
				var reporter = new BilingualContentMessageReporterWrapper(MessageReporter, this, ItemFactory, PropertiesFactory);
				var processors = new ProcessorBuilder().GetEnabledProcessors(_settings);
				foreach (var segmentPair in paragraphUnit.SegmentPairs)
				{
					if (_settings.IgnoreLockedSegments && segmentPair.Properties != null && segmentPair.Properties.IsLocked)
					{
						continue;
					}
					ProcessorHelper.GetTagDictionary(_settings, segmentPair.Source, segmentPair.Target);
					foreach (var processor in processors)
					{
						processor.Process(reporter, _settings, segmentPair.Source, segmentPair.Target);
					}
				}
			}
			base.ProcessParagraphUnit(paragraphUnit);
		}
	}
}
