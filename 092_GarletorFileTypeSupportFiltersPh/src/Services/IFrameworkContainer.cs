/*
 * Holds the framework objects a filter needs, mostly as factory delegates plus a progress
 * reporter; the registration module keeps one instance and resolves services from these
 * properties.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.Photoshop.Parser;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services
{
	internal interface IFrameworkContainer
	{
		Func<IFileProperties> FileProperties { get; set; }
		Func<IDocumentItemFactory> ItemFactory { get; set; }
		Func<IBilingualContentHandler> Output { get; set; }
		IProgressReporter ProgressReporter { get; set; }
		Func<IPropertiesFactory> PropertiesFactory { get; set; }
		Func<IBilingualContentMessageReporter> MessageReporter { get; set; }
	}
}
