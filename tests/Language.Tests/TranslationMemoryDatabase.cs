using System;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl;

namespace Garletor.Language.Tests
{
	/// <summary>
	/// The PostgreSQL container the translation memory tests work in: GARLETOR_TEST_PG names it (postgres.sh starts
	/// one); its schema is created once.
	/// </summary>
	public class TranslationMemoryDatabase
	{
		public TranslationMemoryDatabase()
		{
			string connectionString = Environment.GetEnvironmentVariable("GARLETOR_TEST_PG");
			if (string.IsNullOrEmpty(connectionString))
				throw new InvalidOperationException("GARLETOR_TEST_PG is not set: start a database with tests/Language.Tests/postgres.sh");
			Container = new DatabaseContainer("npgsql", connectionString) { UserNameOverride = "tester" };
			Service = new TranslationMemoryService();
			if (!Service.SchemaExists(Container))
				Service.CreateSchema(Container);
		}

		public DatabaseContainer Container { get; }

		public TranslationMemoryService Service { get; }
	}
}
