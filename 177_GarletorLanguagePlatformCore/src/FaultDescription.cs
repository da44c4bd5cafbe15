using System;
using System.Runtime.Serialization;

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

		/// <summary>
		/// The message of the fault: the code's name, with its data when there is any.
		/// </summary>
		public string Message
		{
			get { return string.IsNullOrEmpty(Data) ? ErrorCode.ToString() : ErrorCode + " (" + Data + ")"; }
		}

		public override string ToString()
		{
			return Status + ": " + Message;
		}
	}
}
