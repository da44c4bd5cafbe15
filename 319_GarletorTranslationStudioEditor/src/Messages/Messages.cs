/*
 * A list of IMessage items exposed as IMessages, adding no behaviour.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Messages
{
	class Messages : List<IMessage>, IMessages
	{
	}
}
