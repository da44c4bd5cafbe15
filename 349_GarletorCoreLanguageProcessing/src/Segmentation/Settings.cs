namespace Garletor.Core.LanguageProcessing.Segmentation
{
	/// <summary>
	/// How a <see cref="Segmentor"/> segments paragraphs.
	/// </summary>
	public class Settings
	{
		public Settings()
		{
			Mode = Mode.DoSegmentation;
			TargetSegmentCreationMode = TargetSegmentCreationMode.Empty;
		}

		public Mode Mode { get; set; }

		public TargetSegmentCreationMode TargetSegmentCreationMode { get; set; }

		/// <summary>
		/// Leaves a paragraph unsegmented when its target already has text.
		/// </summary>
		public bool DontSegmentIfTargetExists { get; set; }
	}
}
