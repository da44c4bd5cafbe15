using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// Describes a fault: its code, status, and the data that fills the code's message.
	/// </summary>
	[DataContract]
	public class FaultDescription
	{
		public FaultDescription()
		{
		}

		public FaultDescription(ErrorCode errorCode)
			: this(errorCode, FaultStatus.Error, null)
		{
		}

		public FaultDescription(ErrorCode errorCode, string data)
			: this(errorCode, FaultStatus.Error, data)
		{
		}

		public FaultDescription(ErrorCode errorCode, FaultStatus status)
			: this(errorCode, status, null)
		{
		}

		public FaultDescription(ErrorCode errorCode, FaultStatus status, string data)
		{
			ErrorCode = errorCode;
			Status = status;
			Data = data;
		}

		public FaultDescription(Exception ex)
		{
			LanguagePlatformException lpe = ex as LanguagePlatformException;
			if (lpe != null && lpe.Description != null)
			{
				ErrorCode = lpe.Description.ErrorCode;
				Status = lpe.Description.Status;
				Data = lpe.Description.Data;
			}
			else
			{
				ErrorCode = ErrorCode.Other;
				Status = FaultStatus.Fatal;
				Data = ex?.Message;
			}
		}

		[DataMember]
		public ErrorCode ErrorCode { get; set; }

		[DataMember]
		public FaultStatus Status { get; set; }

		[DataMember]
		public string Data { get; set; }

		private string _message;

		/// <summary>
		/// The message of the fault: the one set, else the code's name with its data when there is any.
		/// </summary>
		public string Message
		{
			get { return _message ?? (string.IsNullOrEmpty(Data) ? ErrorCode.ToString() : ErrorCode + " (" + Data + ")"); }
			set { _message = value; }
		}

		/// <summary>
		/// Descriptions that callers fill in with string.Format.
		/// </summary>
		private static readonly Dictionary<ErrorCode, string> Formats = new Dictionary<ErrorCode, string>
		{
			{ ErrorCode.DatabaseIsOutOfDate, "The database has version {0}; this program needs version {1}. Upgrade the database." }
		};

		/// <summary>
		/// A description of the code for people to read: its own where it has one (with the
		/// placeholders its callers fill), else its name in words.
		/// </summary>
		public static string GetDescriptionFromErrorCode(ErrorCode errorCode)
		{
			string format;
			if (Formats.TryGetValue(errorCode, out format))
				return format;
			string words = Regex.Replace(errorCode.ToString(), "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
			return words.Length == 0 ? words : words.Substring(0, 1) + words.Substring(1).ToLowerInvariant() + ".";
		}

		public override string ToString()
		{
			return Status + ": " + Message;
		}
	}
}
