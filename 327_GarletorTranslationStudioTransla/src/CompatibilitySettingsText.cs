namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// Class to contain the text to be displayed in the translation memory creation/import page to inform the user about 
	/// the file type compatibility of the two import options - clean only or as is.
	/// </summary>
	public class CompatibilitySettingsText
	{
		// Fields
		private readonly string _processCleanedTUOnlyText = StringResources.CompatibilitySettingsText_DefaultProcessCleanedTUOnlyText;
		/// <summary>
		/// These initializers run for both constructors; the three-argument constructor then
		/// overwrites all three, so the resource defaults only survive the parameterless one.
		/// </summary>
		private readonly string _processRawTUOnlyText = StringResources.CompatibilitySettingsText_DefaultProcessRawTUOnlyText;
		private readonly string _processBothTUsText = StringResources.CompatibilitySettingsText_DefaultProcessBothTUsText;

		/// <summary>
		/// Default constructor
		/// </summary>
		public CompatibilitySettingsText()
		{			
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="processCleanedTUOnlyText">processCleanedTUOnlyText</param>
		/// <param name="processRawTUOnlyText">processRawTUOnlyText</param>
		/// <param name="processBothTUsText">processBothTUsText</param>
		public CompatibilitySettingsText(string processCleanedTUOnlyText, string processRawTUOnlyText, string processBothTUsText)
		{
			// Arguments are stored as passed. A null argument is kept, and its property then
			// returns null instead of the resource default.
			_processCleanedTUOnlyText = processCleanedTUOnlyText;
			_processRawTUOnlyText = processRawTUOnlyText;
			_processBothTUsText = processBothTUsText;
		}

		//Properties
		public string ProcessCleanedTUOnlyText
		{
			get
			{
				return _processCleanedTUOnlyText;
			}
		}

		public string ProcessRawTUOnlyText
		{
			get
			{
				return _processRawTUOnlyText;
			}
		}

		public string ProcessBothTUsText
		{
			get
			{
				return _processBothTUsText;
			}
		}
	}
}
