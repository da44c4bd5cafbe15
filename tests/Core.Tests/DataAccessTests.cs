/*
 * Tests the data-access layer against a live PostgreSQL database. The connection string comes from
 * an environment variable and is written into the App.config section in memory. Before each test,
 * the constructor rebuilds the HunspellDictionary table that DictionaryEntity maps to. The tests
 * cover saves, loads, deletes, constraint queries, change tracking, errors wrapped as
 * DataAccessException, parameter numbering in MultiQueryBuilder, and the reader's null and number
 * conversions.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Garletor.Core.Api.DataAccess;
using Garletor.Core.DataAccess;
using Npgsql;
using Xunit;

namespace Garletor.Core.Tests
{
    /// <summary>
    /// Maps to the table ote."HunspellDictionary" with its key in "DictionaryId". The constructor
    /// below creates this table with those exact quoted names.
    /// </summary>
    [EntityAttribute(Schema = "ote", Table = "HunspellDictionary", PrimaryKey = "DictionaryId")]
    public class DictionaryEntity : Entity
    {
        [EntityMember]
        public string LanguageCode { get; set; }

        public byte[] Dictionary { get; set; }
    }

    /// <summary>
    /// Points at a table that is never created, so any query reaches the server and fails there.
    /// </summary>
    [EntityAttribute(Schema = "ote", Table = "NoSuchTable", PrimaryKey = "Id")]
    public class MissingTableEntity : Entity
    {
    }

    /// <summary>
    /// Has no EntityAttribute, so the DAL has no table to map it to.
    /// </summary>
    public class UnmappedEntity : Entity
    {
    }

    /// <summary>
    /// The data-access context and the generic DAL against PostgreSQL, through the connection string
    /// "Garletor.System" of App.config.
    /// </summary>
    public class DataAccessTests
    {
        const string ConnectionName = "Garletor.System";

        /// <summary>
        /// The connection string is resolved once per test run. The test fails with a message if
        /// GARLETOR_TEST_PG is not set.
        /// </summary>
        static readonly Lazy<string> ConnectionString = new Lazy<string>(() =>
        {
            var configured = Environment.GetEnvironmentVariable("GARLETOR_TEST_PG");
            if (string.IsNullOrEmpty(configured))
                throw new InvalidOperationException("GARLETOR_TEST_PG is not set: start a database with tests/Language.Tests/postgres.sh");
            // Mono reads the configuration file once (RefreshSection does nothing) and keeps its sections writable:
            // the data access gets the server's connection string through the section in memory.
            ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString = configured;
            return configured;
        });

        /// <summary>
        /// Drops and recreates the table before each test, so every test starts with an empty table
        /// and a fresh serial key.
        /// </summary>
        public DataAccessTests()
        {
            using (var connection = new NpgsqlConnection(ConnectionString.Value))
            {
                connection.Open();
                new NpgsqlCommand("CREATE SCHEMA IF NOT EXISTS ote; DROP TABLE IF EXISTS ote.\"HunspellDictionary\";" +
                    "CREATE TABLE ote.\"HunspellDictionary\" (\"DictionaryId\" serial PRIMARY KEY, \"LanguageCode\" text, \"Dictionary\" bytea)",
                    connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Makes an entity with only the language set, used as the example row for Where.EQ.
        /// </summary>
        static DictionaryEntity Probe(string language) => new DictionaryEntity { LanguageCode = language };

        [Fact]
        public void EntitiesAreSavedFoundLoadedAndDeletedThroughTheGenericDal()
        {
            var dal = new GenericEntityDal<DictionaryEntity>();
            var german = dal.SaveEntity(new DictionaryEntity { LanguageCode = "de-DE", Dictionary = new byte[] { 1, 2, 3 } });
            dal.SaveEntity(new DictionaryEntity { LanguageCode = "en-US" });
            Assert.NotNull(german.Id);

            var found = dal.QueryFirstOrDefaultEntity(Where.EQ(Probe("de-DE")));
            Assert.Equal(german.Id, found.Id);
            Assert.Equal(new byte[] { 1, 2, 3 }, found.Dictionary);
            Assert.Null(dal.QueryFirstOrDefaultEntity(Where.EQ(Probe("fr-FR"))));
            // The arguments are no constraint, no column list, order by language descending, and
            // at most 1 row. "en-US" sorts after "de-DE", so it comes first.
            Assert.Equal(new[] { "en-US" }, dal.QueryEntities(null, null, "\"LanguageCode\" DESC", 1).Select(e => e.LanguageCode));

            found.Dictionary = new byte[] { 9 };
            dal.SaveEntity(found);
            // Saving an entity that already has an Id updates its row instead of inserting a new
            // one.
            Assert.Equal(new byte[] { 9 }, dal.LoadEntity(german.Id).Dictionary);

            dal.DeleteEntity(german);
            Assert.Null(dal.LoadEntity(german.Id));
            Assert.Equal(new[] { "en-US" }, dal.QueryEntities().Select(e => e.LanguageCode));
        }

        [Fact]
        public void ASaveWritesTheChangedColumnsOfATrackedEntityAndInsertsAnUnknownKey()
        {
            // The tracker is shared by both contexts, so the second context still knows the values
            // saved by the first.
            var tracker = new EntityTracker();
            var entity = new DictionaryEntity { LanguageCode = "de-DE", Dictionary = new byte[] { 1 } };
            using (var context = DBContext.Create(ConnectionName, tracker))
                context.Save(entity);

            // Another writer changes the dictionary; a save of the changed language keeps that.
            new GenericEntityDal<DictionaryEntity>().UpdateEntity(new DictionaryEntity { LanguageCode = "de-DE", Dictionary = new byte[] { 2 } }, Where.EQ(Probe("de-DE")));
            entity.LanguageCode = "de-AT";
            using (var context = DBContext.Create(ConnectionName, tracker))
            {
                // Only the changed language column is written, so the dictionary keeps the other
                // writer's {2}.
                context.Save(entity);
                Assert.Equal(new byte[] { 2 }, context.Load<DictionaryEntity>(entity.Id).Dictionary);
                // Passing true writes every column, so the entity's own dictionary {1} replaces
                // {2}.
                context.Save(entity, true);
                Assert.Equal(new byte[] { 1 }, context.Load<DictionaryEntity>(entity.Id).Dictionary);

                var chosen = new DictionaryEntity { Id = new Identity(4242), LanguageCode = "it-IT" };
                // There is no row with key 4242, so the save inserts one with that key instead of
                // updating.
                context.Save(chosen);
                Assert.Equal("it-IT", context.Load<DictionaryEntity>(new Identity(4242)).LanguageCode);
                // There are 2 rows: the renamed "de-AT" row and the "it-IT" row.
                Assert.Equal(2, context.Query<DictionaryEntity>().Count);
            }
        }

        [Fact]
        public void ConstraintsCombineWithAndOrAndIn()
        {
            var dal = new GenericEntityDal<DictionaryEntity>();
            // The rows are saved in order, so rows[0] is de-DE, rows[1] is en-US and rows[2] is
            // fr-FR.
            var rows = new[] { "de-DE", "en-US", "fr-FR" }.Select(l => dal.SaveEntity(Probe(l))).ToArray();

            var germanOrFrench = new BinaryConstraint<DictionaryEntity> { Lhs = Where.EQ(Probe("de-DE")), Rhs = Where.EQ(Probe("fr-FR")), Op = Where.BinaryOperator.opOr };
            Assert.Equal(2, dal.QueryEntities(germanOrFrench).Count);
            // The OR matches de-DE and fr-FR, and the IN list holds en-US and fr-FR. ANDing them
            // leaves only fr-FR.
            var onlyFrench = germanOrFrench.And(new InConstraint<DictionaryEntity> { EntityList = new[] { rows[1], rows[2] } });
            Assert.Equal(new[] { "fr-FR" }, dal.QueryEntities(onlyFrench).Select(e => e.LanguageCode));
            // An empty IN list matches no rows.
            Assert.Empty(dal.QueryEntities(new InConstraint<DictionaryEntity> { EntityList = new DictionaryEntity[0] }));

            // Deleting by the OR constraint removes de-DE and fr-FR, leaving only the en-US row's
            // id.
            dal.DeleteEntities(germanOrFrench);
            Assert.Equal(new[] { rows[1].Id }, dal.QueryEntities().Select(e => e.Id));
        }

        [Fact]
        public void FaultsComeBackAsDataAccessExceptions()
        {
            // A connection name missing from the configuration fails as a DataAccessException.
            Assert.Throws<DataAccessException>(() => new GenericEntityDal<DictionaryEntity>("No.Such.Connection").QueryEntities());
            var dal = new GenericEntityDal<DictionaryEntity>();
            Assert.Throws<DataAccessException>(() => dal.QueryEntities(new[] { "Languages" }));
            // This entity was never saved and has no Id, so deleting it fails.
            Assert.Throws<DataAccessException>(() => dal.DeleteEntity(Probe("de-DE")));
            Assert.Throws<DataAccessException>(() => new GenericEntityDal<UnmappedEntity>().QueryEntities());

            var error = Assert.Throws<DataAccessException>(() => new GenericEntityDal<MissingTableEntity>().QueryEntities());
            // When the server itself rejects the query, its PostgresException is kept as the inner
            // exception.
            Assert.IsAssignableFrom<PostgresException>(error.InnerException);
        }

        [Fact]
        public void MultiQueryBuilderNumbersParametersOnAcrossQueriesAndWiresUpRelationships()
        {
            using (var context = DBContext.Create(ConnectionName))
            {
                var builder = new MultiQueryBuilder(context, true);
                // Parameter names are numbered from @P0 in the order they are allocated.
                Assert.Equal("@P0", builder.CmdParam(7));
                Assert.Equal("@P1", builder.CmdParam(8));
                builder.AddSQL("SELECT * FROM a WHERE x = @P0 AND y = @P1");
                // Numbering keeps going after AddSQL, so the next query's first parameter is @P2.
                Assert.Equal("@P2", builder.CmdParam(9));
                // The second allocator starts at offset 2, the number of parameters the first
                // query used.
                Assert.Equal(2, builder.ParamAllocatorList[1].Offset);
            }

            var ds = new DataSet();
            ds.Tables.Add("Tm").Columns.Add("TmId", typeof(int));
            ds.Tables.Add("LanguageDirection").Columns.Add("TmId", typeof(int));
            var link = ds.Tables.Add("TmField");
            link.Columns.Add("TmId", typeof(int));
            link.Columns.Add("FieldId", typeof(int));
            ds.Tables.Add("Field").Columns.Add("FieldId", typeof(int));

            // Wiring up relationships only needs the DataSet, so no context is given here.
            var relationships = new MultiQueryBuilder(null, false);
            relationships.AddRelationship(new RelationshipInfo { RelationshipName = "Directions", RelationshipMap = new RelationshipMapping { RelationshipType = RelationshipType.HasMany, SourceTableKeyColumn = "TmId", TargetTableKeyColumn = "TmId" } });
            // A many-to-many mapping adds two relations: "Fields_Link", whose parent table is Tm,
            // and "Fields", whose parent is Field and whose child is the link table TmField.
            relationships.AddRelationship(new RelationshipInfo { RelationshipName = "Fields", RelationshipMap = new RelationshipMapping { RelationshipType = RelationshipType.ManyManyEntities, SourceTableKeyColumn = "TmId", TargetTableKeyColumn = "FieldId", LinkSourceKey = "TmId", LinkTargetKey = "FieldId" } });
            relationships.WireUpRelationships(ds);

            // Relations are added in the order the relationships were registered. The link
            // relation comes before its "Fields" relation.
            Assert.Equal(new[] { "Directions", "Fields_Link", "Fields" }, ds.Relations.Cast<DataRelation>().Select(r => r.RelationName));
            Assert.Equal(new[] { "LanguageDirection", "Tm" }, new[] { ds.Relations["Directions"].ParentTable.TableName, ds.Relations["Directions"].ChildTable.TableName }.OrderBy(n => n));
            Assert.Equal("Tm", ds.Relations["Fields_Link"].ParentTable.TableName);
            Assert.Equal("Field", ds.Relations["Fields"].ParentTable.TableName);
            Assert.Equal("TmField", ds.Relations["Fields"].ChildTable.TableName);
        }

        [Fact]
        public void ReaderExtensionsGiveNullForDatabaseNullsAndConvertNumbers()
        {
            var table = new DataTable();
            table.Columns.Add("Count", typeof(decimal));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Key", typeof(Guid));
            table.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value);
            table.Rows.Add(12m, "x", Guid.Empty);
            using (var reader = table.CreateDataReader())
            {
                reader.Read();
                // A database null comes back as null for int, string and Guid.
                Assert.Null(reader.GetInt("Count"));
                Assert.Null(reader.GetString("Name"));
                Assert.Null(reader.GetGuid("Key"));
                reader.Read();
                // The decimal 12 is converted to both int and long.
                Assert.Equal(12, reader.GetInt("Count"));
                Assert.Equal(12L, reader.GetLong("Count"));
                Assert.Equal("x", reader.GetString("Name"));
                // Asking for a column that does not exist throws.
                Assert.ThrowsAny<Exception>(() => reader.GetInt("Missing"));
            }
        }
    }
}
