using System;
using System.Data.Common;
using System.Runtime.Serialization;

namespace Garletor.Core.Api.DataAccess
{
	/// <summary>
	/// A failure of the data-access layer: a database error (the inner exception), or a mapping
	/// or configuration fault.
	/// </summary>
	[Serializable]
	public class DataAccessException : Exception
	{
		public DataAccessException(string message)
			: base(message)
		{
		}

		public DataAccessException(DbException innerException)
			: base(innerException.Message, innerException)
		{
		}

		protected DataAccessException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
