/*
 * Declares the contract for running PostgreSQL commands through Npgsql, plus a schema version
 * comparison result. Non-query, scalar and reader calls each come as a pair of overloads, taking
 * either an existing connection or a connection string. Parameters come from an optional provider
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Npgsql;
using NpgsqlTypes;
using Garletor.Core.FineGrainedAlignment.Model;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl
{
    public enum SchemaVersionCompatibility
    {
        Compatible,
        Older,
        Newer
    }

    public interface IPostgreSqlHelper
    {
        Task<int> ExecuteNonQueryAsync(string commandText, NpgsqlConnection connection, CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null);

        Task<int> ExecuteNonQueryAsync(string commandText, string connectionString, CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null);

        Task<T> ExecuteScalarAsync<T>(string commandText, NpgsqlConnection connection, CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null);

        Task<T> ExecuteScalarAsync<T>(string commandText, string connectionString, CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null);

        /// <summary>
        /// Each returned record is turned into a T by converterFunction.
        /// </summary>
        Task<IEnumerable<T>> ExecuteReaderAsync<T>(string commandText, NpgsqlConnection connection,
            Func<IDataRecord, T> converterFunction, CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null);

        Task<IEnumerable<T>> ExecuteReaderAsync<T>(string commandText, string connectionString,
            Func<IDataRecord, T> converterFunction, CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null);

        /// <summary>
        /// The body receives the connection that the transaction runs on.
        /// </summary>
        Task ExecuteTransactionAsync(string connectionString, Func<NpgsqlConnection, Task> transactionBody);

        NpgsqlParameter CreateInputParameter(string name, NpgsqlDbType type, object value);

        /// <summary>
        /// dataTypeName names a PostgreSQL composite type, so the value can be a class whose
        /// properties carry PgName attributes, such as the matrix and vocabulary entries.
        /// </summary>
        NpgsqlParameter CreateCompositeInputParameter(string name, string dataTypeName, object value);
    }
}
