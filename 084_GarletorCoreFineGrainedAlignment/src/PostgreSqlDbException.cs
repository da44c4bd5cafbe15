/*
 * Exception that PostgreSqlHelper throws when a command fails, with the command text and
 * serialized parameters in its message and the provider's error as the inner exception. The
 * protected constructor rebuilds an instance from serialized data, as the Serializable attribute
 * requires.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Npgsql;
using NpgsqlTypes;
using Polly;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl
{
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    [Serializable]
    public class PostgreSqlDbException : Exception
    {
        #region Constructor

        public PostgreSqlDbException()
        {
        }

        public PostgreSqlDbException(string message) : base(message)
        {
        }

        public PostgreSqlDbException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected PostgreSqlDbException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
