using System;
using Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Services
{
	/// <summary>
	/// Holds what the parser gets from the framework, for the services the container builds.
	/// </summary>
	internal class FrameworkContainer : IFrameworkContainer
	{
		public Func<IFileProperties> FileProperties { get; set; }

		public Func<IDocumentItemFactory> ItemFactory { get; set; }

		public Func<IBilingualContentMessageReporter> MessageReporter { get; set; }

		public Func<IBilingualContentHandler> Output { get; set; }

		public Func<IPropertiesFactory> PropertiesFactory { get; set; }

		public IPublishSubcontent PublishSubcontent { get; set; }
	}
}
