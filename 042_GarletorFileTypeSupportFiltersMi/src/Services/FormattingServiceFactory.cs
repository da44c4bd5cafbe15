namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	#region Usings

	using Core.Infrastructure;
	using Context;

	#endregion

	/// <summary>
	/// Factory for generating instances of <see cref="FormattingService"/> class
	/// </summary>
	internal class FormattingServiceFactory
	{
		#region Private Members

		private readonly Container _depInjectionContainer;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the FormattingServiceFactory class
		/// </summary>
		public FormattingServiceFactory(Container container)
		{
			_depInjectionContainer = container;
		}

		#endregion

		/// <summary>
		/// Creates an instance of the <see cref="FormattingService"/> class
		/// </summary>
		/// <returns>
		/// Instance of the class
		/// </returns>
		public FormattingService CreateFormattingService()
		{
			// The general convertor is resolved here, while the specialized service asks the
			// container for SpecializedFontEntityConvertor instead.
			return GetFormattingServiceInstance(_depInjectionContainer.Resolve<FontEntityConvertor>());
		}

		/// <summary>
		/// Creates an instance of the <see cref="FormattingService"/> class which is instantiated with a <see cref="SpecializedFontEntityConvertor"/>
		/// </summary>
		/// <returns>
		/// Instance of the class
		/// </returns>
		public FormattingService CreateSpecializedFormattingService()
		{
			return GetFormattingServiceInstance(_depInjectionContainer.Resolve<SpecializedFontEntityConvertor>());
		}

		/// <summary>
		/// Both public factory methods share this, so they differ only in the font entity
		/// convertor; every other dependency is resolved fresh from the container on each call.
		/// </summary>
		private FormattingService GetFormattingServiceInstance(FontEntityConvertor fontEntityConvertor)
		{
			return new FormattingService(
						_depInjectionContainer.Resolve<DocxWriterContext>(),
						_depInjectionContainer.Resolve<StyleContext>(),
						_depInjectionContainer.Resolve<Core.Services.GarletorFrameworkService>(),
						fontEntityConvertor,
						_depInjectionContainer.Resolve<LanguageService>());
		}
	}
}
