/*
 * Keeps two plain string lists, one of messages ignored one by one and one of message types
 * ignored as a whole, and reports whether a given message is ignored. When asked, the list of
 * single messages is checked before the list of types. Ignore and restore calls edit these lists
 * directly. A single message's key is built from its origin, both locations and its text, so the
 * message type plays no part in that key.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Editor.Messages
{
	/// <summary>
	/// The verification messages ignored one by one (each known by its verifier, its place and its text) and the
	/// message types ignored as a whole.
	/// </summary>
	public class IgnoredMessagesData
	{
		/// <summary>
		/// The keys of the messages ignored one by one.
		/// </summary>
		public List<string> IgnoredMessages { get; set; } = new List<string>();

		public List<string> IgnoredMessageTypes { get; set; } = new List<string>();

		public bool IsMessageIgnored(string origin, IMessageLocation fromLocation, IMessageLocation uptoLocation, string text, string messageType)
		{
			return GetMessageIgnoredStatus(origin, fromLocation, uptoLocation, text, messageType) != MessageIgnoredStatus.MessageNotIgnored;
		}

		public MessageIgnoredStatus GetMessageIgnoredStatus(string origin, IMessageLocation fromLocation, IMessageLocation uptoLocation, string text, string messageType)
		{
			// A match here wins, so a message ignored both singly and by type reports
			// MessageIgnoredByInstance.
			if (IgnoredMessages.Contains(Key(origin, fromLocation, uptoLocation, text)))
			{
				return MessageIgnoredStatus.MessageIgnoredByInstance;
			}
			return IsMessageTypeIgnored(messageType) ? MessageIgnoredStatus.MessageIgnoredByType : MessageIgnoredStatus.MessageNotIgnored;
		}

		public void IgnoreMessage(string origin, IMessageLocation fromLocation, IMessageLocation uptoLocation, string text, string messageType)
		{
			var key = Key(origin, fromLocation, uptoLocation, text);
			if (!IgnoredMessages.Contains(key))
			{
				IgnoredMessages.Add(key);
			}
		}

		public void RestoreMessage(string origin, IMessageLocation fromLocation, IMessageLocation uptoLocation, string text, string messageType)
		{
			IgnoredMessages.Remove(Key(origin, fromLocation, uptoLocation, text));
		}

		public bool IsMessageTypeIgnored(string messageType)
		{
			// A null or empty type never counts as ignored, even if such a value is in the list.
			return !string.IsNullOrEmpty(messageType) && IgnoredMessageTypes.Contains(messageType);
		}

		public void IgnoreMessageType(string messageType)
		{
			if (!IsMessageTypeIgnored(messageType))
			{
				IgnoredMessageTypes.Add(messageType);
			}
		}

		public void RestoreMessageType(string messageType)
		{
			IgnoredMessageTypes.Remove(messageType);
		}

		public void RestoreAllMessages()
		{
			IgnoredMessages.Clear();
		}

		public void RestoreAllMessageTypes()
		{
			IgnoredMessageTypes.Clear();
		}

		private static string Key(string origin, IMessageLocation fromLocation, IMessageLocation uptoLocation, string text)
		{
			// Example: origin "Spell", a from location with paragraph p1 and segment 3, no upto
			// location, and text "Typo" give "Spell|p1:3||Typo"; a null text adds an empty last
			// part.
			return string.Join("|", origin, Place(fromLocation), Place(uptoLocation), text);
		}

		private static string Place(IMessageLocation location)
		{
			// A location whose two ids are both null still yields ":", while a null location
			// yields an empty part, so the two give different keys.
			return location == null ? string.Empty : location.ParagrahUnitId?.Id + ":" + location.SegmentId?.Id;
		}
	}
}
