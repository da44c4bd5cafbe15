using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Editor;

using Garletor.TranslationStudio.Editor.Messages;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// [Internal use only] Extension methods for the <see cref="IMessagesService"/> class.
	/// </summary>
	public static class MessagesServiceExtensions
	{
		/// <summary>
		/// [Internal use only] Adds one or more cascade messages to the <see cref="IMessagesService"/>.
		/// </summary>
		/// <param name="messagesService">
		/// The <see cref="IMessagesService"/> to add the cascade messages to.
		/// </param>
		/// <param name="cascadeMessages">
		/// An enumerable collection of cascade messages to add.
		/// </param>
		/// <param name="onlyAddNewMessages">
		/// Set to True to only add the message if the message service doesn't already contain an identical message.
		/// </param>
		public static void AddRange(this IMessagesService messagesService, IEnumerable<CascadeMessage> cascadeMessages, bool onlyAddNewMessages)
		{
			foreach (CascadeMessage cascadeMessage in cascadeMessages)
			{
				// Only a provider exception counts as an error; every other code is shown as a
				// warning.
				ErrorLevel errorLevel = cascadeMessage.Code == CascadeMessageCode.TranslationProviderThrewException ? ErrorLevel.Error : ErrorLevel.Warning;
				string messageText = cascadeMessage.GetCascadeMessageText();
				string providerName = cascadeMessage.Entry.TranslationProviderLanguageDirection.TranslationProvider.Name;
				// The provider name is passed as the message origin, so messages with the same
				// text from different providers are not treated as duplicates.
				IMessage message = MessageFactory.CreateMessage(errorLevel, null,MessageKey.N000_Level_Begin, messageText, null, providerName, null, null);

				// Duplicates are only checked against messages already in the service before each
				// add, so repeats within the same batch are also skipped once the first one has
				// been added.
				if (!onlyAddNewMessages || messagesService.IsNewMessage(message))
				{
					messagesService.Add(message, true);
				}
			}
		}

		/// <summary>
		/// Level, key, text and origin are compared by value, but the source is compared by
		/// reference. Here the source is always null, so it matches other messages with a null
		/// source.
		/// </summary>
		private static bool IsNewMessage(this IMessagesService messagesService, IMessage message)
		{
			foreach (IMessage existingMessage in messagesService.Messages)
			{
				if (Equals(existingMessage.Level, message.Level)
					&& Equals(existingMessage.Key, message.Key)
					&& Equals(existingMessage.Text, message.Text)
					&& ReferenceEquals(existingMessage.Source, message.Source)
					&& Equals(existingMessage.Origin, message.Origin))
				{
					return false;
				}

			}

			return true;
		}
	}
}
