/*
 * Turns a parsed node's numeric priority attribute into a severity. It returns null when the value
 * does not parse as a short.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	internal class XliffPriorityAttributeToStudioSeverityMapping
	{
		public XliffPriorityAttributeToStudioSeverityMapping(XmlNodeParsed message)
		{
			_message = message;
		}

		internal Severity? Value()
		{
			short priorityValue;
			if (short.TryParse((new AttributeFinder(_message)).Value("priority"), out priorityValue))
			{
				return MapSeverity(priorityValue);
			}
			return null;
		}

		/// <summary>
		/// Values below 4, including zero and negatives, give High; 4 to 7 give Medium; 8 or more
		/// give Low. For example, 5 maps to Medium.
		/// </summary>
		private Severity MapSeverity(short priorityValue)
		{
			if (priorityValue < 4)
			{
				return Severity.High;
			}
			if (priorityValue < 8)
			{
				return Severity.Medium;
			}

			return Severity.Low;
		}
		private readonly XmlNodeParsed _message;
	}
}
