using System;
using Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Services
{
	/// <summary>
	/// Most members are factories rather than instances, so each host service is fetched when a
	/// caller invokes it, not when it is assigned. PublishSubcontent is held directly as an
	/// instance.
	/// </summary>
	internal interface IFrameworkContainer
	{
		/// <summary>
		/// Data about the file type and content processing requirements.
		/// </summary>
		Func<IFileProperties> FileProperties { get; set; }

		/// <summary>
		/// Used to create items for output.
		/// </summary>
		Func<IDocumentItemFactory> ItemFactory { get; set; }

		/// <summary>
		/// Used to report messages to the user or application.
		/// </summary>
		Func<IBilingualContentMessageReporter> MessageReporter { get; set; }

		/// <summary>
		/// The output pipeline element to populate with output items.
		/// </summary>
		Func<IBilingualContentHandler> Output { get; set; }

		/// <summary>
		/// Used to create properties.
		/// </summary>
		Func<IPropertiesFactory> PropertiesFactory { get; set; }

		/// <summary>
		/// Handles the publishing of embedded/sub content.
		/// </summary>
		IPublishSubcontent PublishSubcontent { get; set; }
	}
}
