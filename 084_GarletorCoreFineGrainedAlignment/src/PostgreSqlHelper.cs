/*
 * Runs SQL commands against PostgreSQL through Npgsql and retries transient failures. Each command
 * method has two overloads. The connection-string overload opens and disposes its own connection
 * inside the retry policy, then calls the overload that takes an already open connection, which
 * has no retry of its own. That overload hands the work to ExecuteCommandAsync, which builds the
 * command from the parameter provider and wraps any failure in a PostgreSqlDbException naming the
 * command and its parameters. ExecuteTransactionAsync gives a body an open connection inside a
 * transaction that is committed on success and rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Npgsql;
using NpgsqlTypes;
using Polly;
using NpgsqlConnection = Npgsql.NpgsqlConnection;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl
{
    public class PostgreSqlHelper : IPostgreSqlHelper
    {
        #region Public methods

        public async Task<int> ExecuteNonQueryAsync(
            string commandText, 
            string connectionString, 
            CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null)
        {
            // Opening and executing both sit inside the retry, so each attempt uses a new
            // connection. A transient failure at either step reruns the whole command.
            return await RetryOnTransientErrorAsync(async () =>
            {
                using (var connection = new NpgsqlConnection(connectionString))
                {
                    await connection.OpenAsync();
                    return await ExecuteNonQueryAsync(commandText, connection, commandType, parameterProvider);
                }
            });
        }

        /// <summary>
        /// The caller owns the connection and must have opened it already. This overload neither
        /// opens, disposes nor retries.
        /// </summary>
        public async Task<int> ExecuteNonQueryAsync(string commandText, NpgsqlConnection connection,
            CommandType commandType = CommandType.Text, Func<IEnumerable<NpgsqlParameter>> parameterProvider = null)
        {
            return await ExecuteCommandAsync(commandText, connection, commandType, parameterProvider, async command =>
            {
                return await command.ExecuteNonQueryAsync();
            });
        }

        public async Task<T> ExecuteScalarAsync<T>(string commandText, string connectionString,
            CommandType commandType = CommandType.Text, Func<IEnumerable<NpgsqlParameter>> parameterProvider = null)
        {
            return await RetryOnTransientErrorAsync(async () =>
            {
                using (var connection = new NpgsqlConnection(connectionString))
                {
                    await connection.OpenAsync();
                    return await ExecuteScalarAsync<T>(commandText, connection, commandType, parameterProvider);
                }
            });
        }

        public async Task<T> ExecuteScalarAsync<T>(string commandText, NpgsqlConnection connection,
            CommandType commandType = CommandType.Text, Func<IEnumerable<NpgsqlParameter>> parameterProvider = null)
        {
            return await ExecuteCommandAsync(commandText, connection, commandType, parameterProvider, async command =>
            {
                var result = await command.ExecuteScalarAsync();

                // A query that returns no rows or a database null gives default(T), so for int
                // both come back as 0.
                if (result == null || result == DBNull.Value)
                {
                    return default;
                }

                // A PostgreSQL count returns a long, so with T as int this test fails and
                // Convert.ChangeType turns 5L into 5. A value that cannot be converted throws, and
                // ExecuteCommandAsync wraps that error in a PostgreSqlDbException.
                if (result is T scalarResult)
                {
                    return scalarResult;
                }

                return (T) Convert.ChangeType(result, typeof(T));
            });
        }

        public async Task<IEnumerable<T>> ExecuteReaderAsync<T>(
            string commandText, 
            string connectionString,
            Func<IDataRecord, T> converterFunction,
            CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null)
        {
            return await RetryOnTransientErrorAsync(async () =>
            {
                using (var connection = new NpgsqlConnection(connectionString))
                {
                    await connection.OpenAsync();
                    return await ExecuteReaderAsync(commandText, connection, converterFunction, commandType, parameterProvider);
                }
            });
        }

        public async Task<IEnumerable<T>> ExecuteReaderAsync<T>(
            string commandText,
            NpgsqlConnection connection,
            Func<IDataRecord, T> converterFunction,
            CommandType commandType = CommandType.Text,
            Func<IEnumerable<NpgsqlParameter>> parameterProvider = null)
        {
            return await ExecuteCommandAsync(commandText, connection, commandType, parameterProvider, async command =>
            {
                using var reader = await command.ExecuteReaderAsync();

                // Rows are collected into a list before returning because the reader is disposed
                // once this lambda ends, and so is the connection in the connection-string
                // overload. A lazy sequence would read from closed objects.
                var resultList = new List<T>();
                while (await reader.ReadAsync())
                {
                    // The converter receives the reader itself, positioned on the current row, so
                    // it must copy what it needs before the next ReadAsync.
                    // ConvertModelDetailRecord has the matching Func<IDataRecord, T> shape. An
                    // exception from the converter stops the read and is wrapped like any other
                    // command error.
                    var converterValue = converterFunction(reader);
                    resultList.Add(converterValue);
                }

                return resultList;
            });
        }

        /// <summary>
        /// The body must run its commands on the given connection. The whole block sits inside the
        /// retry policy, so a transient failure makes it run again from the start on a new
        /// connection and transaction, and the body must tolerate being rerun.
        /// </summary>
        public async Task ExecuteTransactionAsync(string connectionString, Func<NpgsqlConnection, Task> transactionBody)
        {
            await RetryOnTransientErrorAsync(async () =>
            {
                using (var connection = new NpgsqlConnection(connectionString))
                {
                    await connection.OpenAsync();

                    using (var transaction = connection.BeginTransaction())
                    {
                        try
                        {
                            await transactionBody(connection);
                            await transaction.CommitAsync();
                        }
                        catch
                        {
                            // Rollback runs for any exception, and the bare throw rethrows the
                            // original so the retry policy can still judge whether it is
                            // transient.
                            await transaction.RollbackAsync();
                            throw;
                        }
                    }
                }
            });
        }

        public NpgsqlParameter CreateInputParameter(string name, NpgsqlDbType type, object value)
        {
            return CreateParameter(name, type, value, ParameterDirection.Input);
        }

        public NpgsqlParameter CreateCompositeInputParameter(string name, string dataTypeName, object value)
        {
            return CreateCompositeParameter(name, dataTypeName, value, ParameterDirection.Input);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Shared core of every per-connection operation. It builds and disposes the command,
        /// awaits commandFunc on it, and turns any exception into a PostgreSqlDbException,
        /// including those from commandFunc or the parameter provider.
        /// </summary>
        private static async Task<T> ExecuteCommandAsync<T>(string commandText, NpgsqlConnection connection,
            CommandType commandType, Func<IEnumerable<NpgsqlParameter>> parameterProvider,
            Func<NpgsqlCommand, Task<T>> commandFunc)
        {
            try
            {
                using (var command = CreateCommand(commandText, connection, commandType, GetCommandParameters()))
                {
                    return await commandFunc(command);
                }
            }
            catch (Exception ex)
            {
                // The provider is called again here and builds a new set of parameters just for
                // the message. The parameters attached to the failed command are not reused.
                var parameters = GetCommandParameters();
                var serializedParameters = SerializeParameters(parameters);
                var errorMessage = $"Unable to execute command [{commandText}]! Parameters: {serializedParameters}";
                throw new PostgreSqlDbException(errorMessage, ex);
            }

            // Without a provider, the command runs with no parameters.
            IEnumerable<NpgsqlParameter> GetCommandParameters()
            {
                return parameterProvider != null
                    ? parameterProvider()
                    : Enumerable.Empty<NpgsqlParameter>();

            }
        }

        private static NpgsqlParameter CreateCompositeParameter(string name, string dataTypeName, object value, ParameterDirection direction)
        {
            // Whitespace-only names are rejected like null ones, with ArgumentNullException.
            // DataTypeName lets Npgsql map the value to a named PostgreSQL type instead of an
            // NpgsqlDbType value.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (string.IsNullOrWhiteSpace(dataTypeName))
            {
                throw new ArgumentNullException(nameof(dataTypeName));
            }

            return new NpgsqlParameter
            {
                ParameterName = name,
                DataTypeName = dataTypeName,
                Value = value,
                Direction = direction
            };
        }

        private static NpgsqlParameter CreateParameter(string name, NpgsqlDbType type, object value, ParameterDirection direction)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            return new NpgsqlParameter(name, type)
            {
                Value = value,
                Direction = direction
            };
        }


        private static NpgsqlCommand CreateCommand(string commandText, NpgsqlConnection connection, CommandType commandType, IEnumerable<NpgsqlParameter> parameters)
        {
            // Null parameters are treated as none, and ToArray is needed because AddRange takes an
            // array.
            parameters = parameters ?? Enumerable.Empty<NpgsqlParameter>();

            var command = connection.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }

        /// <summary>
        /// Executes an async function with exponential backoff provided with the PostgreSQL transient fault handling.
        /// </summary>
        /// <typeparam name="T">The result type of the function.</typeparam>
        /// <param name="function">The function to execute.</param>
        /// <returns>The result of the function.</returns>
        private static async Task<T> RetryOnTransientErrorAsync<T>(Func<Task<T>> function)
        {
            return await
                GetRetryPolicy()
                    .ExecuteAsync(function);
        }

        /// <summary>
        /// Executes an async action with exponential backoff and provided with the PostgreSQL transient fault handling.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        private static async Task RetryOnTransientErrorAsync(Func<Task> action)
        {
            await GetRetryPolicy()
                .ExecuteAsync(action);
        }

        /// <summary>
        /// Gets the retry policy.
        /// </summary>
        /// <returns>The retry policy.</returns>
        private static AsyncPolicy GetRetryPolicy()
        {
            // A new policy is built on each call. It retries only transient Npgsql or Postgres
            // errors, whether thrown directly or as an inner exception. The OrInner clauses let
            // transient errors that ExecuteCommandAsync has wrapped in PostgreSqlDbException be
            // retried. Waits are 2 to the power of the attempt number: 2, 4, 8, 16 and 32 seconds.
            // That allows up to six attempts and 62 seconds of waiting before the last error is
            // rethrown.
            return Policy
                .Handle<NpgsqlException>(npgsqlException => npgsqlException.IsTransient)
                .Or<PostgresException>(postgresException => postgresException.IsTransient)
                .OrInner<NpgsqlException>(npgsqlException => npgsqlException.IsTransient)
                .OrInner<PostgresException>(postgresException => postgresException.IsTransient)
                .WaitAndRetryAsync(
                    retryCount: 5,
                    sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));

        }

        /// <summary>
        /// Serializes the parameters in a string.
        /// </summary>
        /// <param name="parameters">The parameters to serialize.</param>
        /// <returns>The serialized parameters.</returns>
        private static string SerializeParameters(IEnumerable<NpgsqlParameter> parameters)
        {
            // A null sequence gives an empty string. Otherwise each parameter becomes "[Name: x,
            // Value: json]", and the entries are joined by commas.
            if (parameters == null)
            {
                return string.Empty;
            }

            var mappedParameters = parameters.Select(parameter => $"[Name: {parameter.ParameterName}, Value: {SerializeToJson(parameter.Value)}]");
            var result = string.Join(", ", mappedParameters);

            // The text is cut to its first 1000 characters to bound the error message, so it may
            // end in the middle of a parameter.
            if (result.Length > 1000)
            {
                result = result.Substring(0, 1000);
            }

            return result;
        }

        /// <summary>
        /// Serializes the provided object to its json representation.
        /// </summary>
        /// <param name="value">The value to serialize.</param>
        /// <returns>The json representation of the value.</returns>
        private static string SerializeToJson(object value)
        {
            // Null becomes an empty string, so such a parameter appears as "Value: ]".
            if (value == null)
            {
                return string.Empty;
            }

            try
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(value);
            }
            catch
            {
                // A serialization failure returns a marker instead of throwing, so building the
                // error message cannot replace the original database error.
                return "<unable to serialize>";
            }
        }

        #endregion
    }
}
