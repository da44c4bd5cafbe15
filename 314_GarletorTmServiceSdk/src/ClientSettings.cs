namespace Garletor.TmService.Sdk
{
	public class ClientSettings
	{
		private const int DefaultTimeout = 180;
		private const int DefaultImportUploadTimeOut = 1200;
		private const int DefaultTranslationUnitFilterTimeOut = 600;



		
		
								
		/// <summary>
		/// Sets the timeout and compression defaults and selects the cloud location. ProductName
		/// and ProductVersion stay null unless the caller sets them.
		/// </summary>
		public ClientSettings()
		{
			this.GeneralTimeout = DefaultTimeout;
			this.ImportUploadTimeOut = DefaultImportUploadTimeOut;
			this.TranslationUnitFilterTimeOut = DefaultTranslationUnitFilterTimeOut;
			this.UseCompression = true;
			this.Location = ServiceLocation.Cloud;
		}

		/// <summary>
		/// Std. request timeout
		/// </summary>
		public int GeneralTimeout { get; set; }


		/// <summary>
		/// Input file upload timeout
		/// </summary>
		public int ImportUploadTimeOut { get; set; }


		/// <summary>
		/// TU filter timeout
		/// </summary>
		public int TranslationUnitFilterTimeOut { get; set; }

		/// <summary>
		/// Use compression when talking to the server?
		/// </summary>
		public bool UseCompression { get; set; }


        /// <summary>
        /// Service location - Cloud or onprem
        /// Default is Cloud
        /// </summary>
        public ServiceLocation Location { get; set; }

		/// <summary>
		/// consumer product name
        /// </summary>
		public string ProductName { get; set; }
		/// <summary>
		/// This has no default and is null until the caller assigns it.
		/// </summary>
		public string ProductVersion { get; set; }
	}
}
