/*
 * Extends the framework's sub-content publisher with one call that takes the sub-content event
 * arguments.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent
{
	public interface IPublishSubcontent : ISubContentPublisher
	{
		void PublishContent(ProcessSubContentEventArgs eventArgs);
	}
}
