/*
 * Each test creates a uniquely named table so that concurrent runs don't collide, then drives the
 * helper's non-query, scalar, reader and transaction calls. A transaction commits when its
 * delegate completes and rolls back when it throws, which the row count proves. Failures surface
 * as PostgreSqlDbException with the SQL text and parameters in the message.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Core.FineGrainedAlignment.StorageImpl;
using Garletor.Core.FineGrainedAlignment.StorageImpl.PostgreSQL.DataSource.Parameters;
using NpgsqlTypes;
using Xunit;

namespace Garletor.Language.Tests
{
	/// <summary>
	/// The fine-grained alignment storage's PostgreSQL helper, on the database GARLETOR_TEST_PG names.
	/// </summary>
	public class AlignmentStorageTests : IClassFixture<TranslationMemoryDatabase>
	{
		private readonly string _connection;
		/// <summary>
		/// xUnit creates a new class instance for each test, so each test gets its own helper.
		/// </summary>
		private readonly PostgreSqlHelper _helper = new PostgreSqlHelper();

		public AlignmentStorageTests(TranslationMemoryDatabase db)
		{
			// The connection string is read when the instance is built, and every test needs the
			// variable to be set.
			_connection = Environment.GetEnvironmentVariable("GARLETOR_TEST_PG");
		}

		[Fact]
		public async Task HelperRunsParameterizedCommandsAndTransactions()
		{
			// The "N" format gives only hex digits, so the appended name stays a plain identifier.
			string table = "vocab_" + Guid.NewGuid().ToString("N");
			await _helper.ExecuteNonQueryAsync("CREATE TABLE " + table + " (id int, vocab text)", _connection);
			// GenerateParamNames prefixes each name with @ and joins the names with a comma and a
			// space, as the next assertion shows.
			string insert = "INSERT INTO " + table + " VALUES (" + new InputParamNames().Add("id").Add("vocab").GenerateParamNames() + ")";
			Assert.Equal("@id, @vocab", new InputParamNames().Add("id").Add("vocab").GenerateParamNames());
			// Parameters come from a factory delegate and not from a list. One inserted row
			// reports one affected row.
			Assert.Equal(1, await _helper.ExecuteNonQueryAsync(insert, _connection, CommandType.Text,
				() => new[] { _helper.CreateInputParameter("id", NpgsqlDbType.Integer, 1), _helper.CreateInputParameter("vocab", NpgsqlDbType.Text, "Haus") }));

			await _helper.ExecuteTransactionAsync(_connection, c => _helper.ExecuteNonQueryAsync("INSERT INTO " + table + " VALUES (2, 'Baum')", c));
			// The first insert succeeds and the second fails, so the whole transaction rolls back
			// and row 3 never lands; the count below stays 2.
			await Assert.ThrowsAsync<PostgreSqlDbException>(() => _helper.ExecuteTransactionAsync(_connection, async c =>
			{
				await _helper.ExecuteNonQueryAsync("INSERT INTO " + table + " VALUES (3, 'Hund')", c);
				await _helper.ExecuteNonQueryAsync("INSERT INTO no_such_table VALUES (1)", c);
			}));

			Assert.Equal(2L, await _helper.ExecuteScalarAsync<long>("SELECT count(*) FROM " + table, _connection));
			var words = await _helper.ExecuteReaderAsync("SELECT vocab FROM " + table + " ORDER BY id", _connection, r => r.GetString(0));
			Assert.Equal(new[] { "Haus", "Baum" }, words.ToArray());

			// Row 1 holds the text Haus, which can't be read as an int, so the scalar call fails.
			// Its message lists each parameter as [Name: id, Value: 1].
			PostgreSqlDbException failed = await Assert.ThrowsAsync<PostgreSqlDbException>(() =>
				_helper.ExecuteScalarAsync<int>("SELECT vocab FROM " + table + " WHERE id = @id", _connection, CommandType.Text,
					() => new[] { _helper.CreateInputParameter("id", NpgsqlDbType.Integer, 1) }));
			Assert.Contains("WHERE id = @id", failed.Message);
			Assert.Contains("[Name: id, Value: 1]", failed.Message);
			await _helper.ExecuteNonQueryAsync("DROP TABLE " + table, _connection);
		}

		/// <summary>
		/// A read inside a transaction leaves the transaction's connection free for its next command.
		/// </summary>
		[Fact]
		public async Task AReadLeavesTheConnectionFreeForTheNextCommand()
		{
			await _helper.ExecuteTransactionAsync(_connection, async c =>
			{
				// Both commands share the transaction's connection. The scalar call can only run
				// if the reader has finished, because Npgsql allows one open reader per
				// connection.
				var words = await _helper.ExecuteReaderAsync("SELECT 'Haus'", c, r => r.GetString(0));
				Assert.Equal(new[] { "Haus" }, words.ToArray());
				Assert.Equal(2, await _helper.ExecuteScalarAsync<int>("SELECT 2", c));
			});
		}
	}
}
