/*
 * Extends ISubContentPublisher with a call passing a sub content stream and its file type
 * definition id.
 */
using System.IO;

using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core
{
	internal interface IPublishSubContent : ISubContentPublisher
	{
		void PublishContent(string subContentFileTypeDefinitionId, Stream subContentStream);
	}
}
