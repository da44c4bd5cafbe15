/*
 * Reads a trans-unit target start element, outside alt-trans, and stores its status on the shared
 * context for the target end element to apply. The state attribute becomes TargetStateAttribute
 * and is mapped to a ConfirmationLevel stored in StudioStatus. The mapping also decides whether
 * the segments must be locked. The state-qualifier is stored only when
 * MapStateQualifierWhenReading is set. A missing or empty state sets
 * IsTargetStateAttributeMissing.
 */
using System;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
	internal class SegmentStatusMappingOnTargetElementConsumer : IConsume<XmlNodeParsed>
	{
		private readonly ParserProcessingContext _context;
		private readonly SegmentStatusSettings _settings;

		public SegmentStatusMappingOnTargetElementConsumer (ParserProcessingContext context, SegmentStatusSettings settings)
		{
			_context = context;
			_settings = settings;
		}

		public void Consume (XmlNodeParsed message)
		{
			if (!CanConsume(message))
			{
				return;
			}

			var stateAttributeValue = SearchForStateAttribute(message);
			_context.TargetStateAttribute = stateAttributeValue;
			// Besides returning the lock decision, this call sets StudioStatus as a side effect.
			_context.IsSegmentLockingRequiredWhenOpeningFile = StateOpeningValueIsMappedForLock(stateAttributeValue);

			if (_settings.MapStateQualifierWhenReading)
			{
				//check if state qualifier exists
				var stateQualifierValue = SearchForStateQualifierAttribute(message);
				_context.TargetStateQualifierAttribute = stateQualifierValue;
			}

			// This class only ever sets the flag to true; it never resets it.
			if (string.IsNullOrEmpty(stateAttributeValue))
			{
				//if there is no state attribute
				//remember this fact
				_context.IsTargetStateAttributeMissing = true;
			}
		}

		private bool CanConsume (XmlNodeParsed message)
		{
			if (!_context.IsProcessingTransUnit)
			{
				return false;
			}

			if (_context.IsProcessingAltTrans)
			{
				return false;
			}

			if (message.NodeType != XmlNodeType.Element)
			{
				return false;
			}

			if (!message.Name.Equals("target", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Matches the name case-sensitively, and the first match wins. It returns an empty string
		/// when the attribute is absent, which the IsNullOrEmpty checks treat as missing.
		/// </summary>
		private string SearchForStateAttribute (XmlNodeParsed message)
		{
			if (message.Attributes.Count == 0)
			{
				return string.Empty;
			}

			foreach (var attribute in message.Attributes)
			{
				if (attribute.Name.Equals("state", StringComparison.Ordinal))
				{
					return attribute.Value;
				}
			}

			return string.Empty;
		}

		private static string SearchForStateQualifierAttribute (XmlNodeParsed message)
		{
			if (message.Attributes.Count == 0)
			{
				return string.Empty;
			}

			foreach (var t in message.Attributes)
			{
				if (t.Name.Equals("state-qualifier", StringComparison.Ordinal))
				{
					return t.Value;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Empty, user-defined or unparsable states all set StudioStatus to Unspecified and return
		/// false, so they never lock.
		/// </summary>
		private bool StateOpeningValueIsMappedForLock (string stateAttributeValue)
		{
			if (string.IsNullOrEmpty(stateAttributeValue))
			{
				_context.StudioStatus = ConfirmationLevel.Unspecified;
				return false;
			}

			if (_context.IsTargetStateAttributeUserDefined)
			{
				_context.StudioStatus = ConfirmationLevel.Unspecified;
				return false;
			}

			XliffStatus stateStatus;
			if (!TryConvertToXliffStatus(stateAttributeValue, out stateStatus))
			{
				_context.StudioStatus = ConfirmationLevel.Unspecified;
				return false;
			}
			var confirmationLevel = GetOpeningMappedValue(stateStatus);
			_context.StudioStatus = confirmationLevel;
			// With an empty lock list, no status locks, whatever the mapping gives.
			if (_settings.StatusLocking.Count == 0)
			{
				return false;
			}
			return IsLocked(confirmationLevel);
		}

		/// <summary>
		/// Hyphens become underscores and case is ignored, so "needs-translation" is tried as
		/// "needs_translation". Enum.TryParse also accepts numeric strings.
		/// </summary>
		private bool TryConvertToXliffStatus (string stateAttributeValue, out XliffStatus status)
		{
			return Enum.TryParse(stateAttributeValue.Replace("-", "_"), true, out status);
		}

		private ConfirmationLevel GetOpeningMappedValue (XliffStatus stateStatus)
		{
			return _settings.OpeningStatusMapping[stateStatus];
		}

		private bool IsLocked (ConfirmationLevel mappedStateValue)
		{
			return _settings.StatusLocking.Contains(mappedStateValue);
		}
	}
}
