namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Common
{
    /// <summary>
    /// Class encapsulates the constants needed for the framework.
    /// </summary>
    internal class FrameworkImplConst
    {
		#region Constant Fields

		/// <summary>
		/// Context default code.
		/// </summary>
		public const string CONTEXTDEFAULTCODE = "ContextDefaultCode";

        /// <summary>
        /// Sniffer progress.
        /// </summary>
        public const float PERCENT_SNIFFER = 1f;

        /// <summary>
        /// Initial progress.
        /// </summary>
        public const float PERCENT_INITIAL = 2f;

        /// <summary>
        /// Initialized progress.
        /// </summary>
        public const float PERCENT_INITIALIZED = 3f;

        /// <summary>
        /// DocumentStart progress.
        /// </summary>
        public const float PERCENT_DOCUMENT_START = 4f;

        /// <summary>
        /// Extracting progress.
        /// </summary>
        public const float PERCENT_EXTRACT = 15F;

        /// <summary>
        /// DesignMap progress.
        /// </summary>
        public const float PERCENT_DESIGN_MAP = PERCENT_EXTRACT + 2;

        /// <summary>
        /// The percent document completed
        /// </summary>
        public const float PERCENT_DOCUMENT_COMPLETED = 100f;
        #endregion
    }
}
