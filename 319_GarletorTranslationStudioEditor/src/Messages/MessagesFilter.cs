/*
 * Bit flags for which messages to show. All combines the five flags, which gives 0x1F.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Messages
{
	[Flags]
	enum MessagesFilter
	{
		ShowError = 0x01,
		ShowWarning = 0x02,
		ShowInfo = 0x04,
		ShowActive = 0x08,
		ShowIgnored = 0x10,
		All = ShowError | ShowWarning | ShowInfo | ShowActive | ShowIgnored
	}
}
