using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The outcome of adding or updating one translation unit.
	/// </summary>
	[DataContract]
	public class ImportResult
	{
		public ImportResult()
		{
		}

		public ImportResult(Action action)
			: this(action, ErrorCode.OK)
		{
		}

		public ImportResult(Action action, ErrorCode errorCode)
		{
			Action = action;
			ErrorCode = errorCode;
		}

		[DataMember]
		public Action Action { get; set; }

		[DataMember]
		public ErrorCode ErrorCode { get; set; }

		/// <summary>
		/// The id of the unit that was added or changed.
		/// </summary>
		[DataMember]
		public PersistentObjectToken TuId { get; set; }

		public override string ToString()
		{
			return Action + (ErrorCode == ErrorCode.OK ? string.Empty : " (" + ErrorCode + ")") + (TuId == null ? string.Empty : " " + TuId);
		}
	}
}
