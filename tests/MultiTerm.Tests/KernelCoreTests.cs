/*
 * Exercises AbstractTermbase through an in-memory data access class that records each write in
 * public fields the tests inspect afterwards. The test termbase returns that same instance from
 * GetTermbaseDal, so a test can preset catalog objects, types and flags and then read back what
 * the termbase wrote. The tests cover parsing the definition from catalog object -2, adding system
 * input models and the sort options set with the first one, read-only rules by catalog object
 * type, checks on new catalog objects, gathering statistics, the catalog object version matrix,
 * and removing the cookie from lock XML.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Kernel.Core;
using Garletor.MultiTerm.Kernel.Core.Data;
using Xunit;
using TermbaseProperty = Garletor.MultiTerm.Kernel.Core.Data.TermbaseProperty;

namespace Garletor.MultiTerm.Tests
{
    public class KernelCoreTests
    {
        /// <summary>
        /// Catalog object -2 holds the sample definition from XmlProcessorTests. Ids missing from
        /// Types report TermbaseDefinition, and properties that were never set read as 0.
        /// </summary>
        private class Dal : ITermbaseDataAccess
        {
            public bool ReadOnly;
            public int? SystemInputModelId;
            public readonly Dictionary<int, string> Objects = new Dictionary<int, string> { { -2, XmlProcessorTests.Definition } };
            public readonly Dictionary<int, CatalogObjectType> Types = new Dictionary<int, CatalogObjectType>();
            public readonly Dictionary<TermbaseProperty, int> Properties = new Dictionary<TermbaseProperty, int>();
            public readonly List<string> Added = new List<string>();
            /// <summary>
            /// Stays null until UpdateCatalogObjectVersion is called, which lets a test see whether
            /// a write stamped a version.
            /// </summary>
            public DatabaseVersion? Stamped;

            public TermbaseAccessInfo GetAccessInfo() => new TermbaseAccessInfo { IsReadOnly = ReadOnly };
            public int GetTermbaseProperty(TermbaseProperty property) => Properties.TryGetValue(property, out var v) ? v : 0;
            public void SetTermbaseProperty(TermbaseProperty property, int value) => Properties[property] = value;
            public string GetTermbaseInnerSchema() => null;
            public TermbaseBlob GetBlob(int blobId) => blobId == -4 ? new TermbaseBlob { Contents = "(c) tests" } : null;
            public int GetEntryCount() => 7;
            public int GetBlobCount() => 1;
            /// <summary>
            /// The term count is the length of the index name, for example 7 for "English".
            /// </summary>
            public IndexStatistics GetIndexStatistics(string indexName) => new IndexStatistics { Name = indexName, TermCount = indexName.Length };
            public LockInfo[] GetConceptLocks() => new LockInfo[0];
            public string GetCatalogObjectXml(int objectID) => Objects[objectID];
            public bool ExistsNonSystemObjects() => false;
            public int AddCatalogObject(CatalogObjectType type, string name, string description, int userId, int roleId, bool isSystemObject)
            {
                Added.Add(type + ":" + name + ":" + userId + ":" + roleId + ":" + isSystemObject);
                // Ids count up from 41, so the first added object is 41 and the second 42.
                return 40 + Added.Count;
            }
            public int? GetSystemInputModelId() => SystemInputModelId;
            public void SetCatalogObjectXml(int catalogObjectId, string objectXml) => Objects[catalogObjectId] = objectXml;
            public void RemoveAllCatalogObjectsForUser(int userID) { }
            public void RemoveCatalogObject(int objectID) { }
            public void UpdateCatalogObject(int objectID, string name, string description) { }
            public void UpdateCatalogObjectVersion(int objectID, DatabaseVersion version = DatabaseVersion.Database85) => Stamped = version;
            public CatalogObject[] GetAllCatalogObjects(int userId, bool isSuperUser) => new CatalogObject[0];
            public CatalogObjectType GetCatalogObjectType(int objectID) => Types.TryGetValue(objectID, out var t) ? t : CatalogObjectType.TermbaseDefinition;
            public void DeleteSessionLocks(string guid) { }
            public string[] GetIndexNames() => new[] { "English", "Arabic" };
        }

        private class Termbase : AbstractTermbase
        {
            /// <summary>
            /// One instance per termbase, returned by every GetTermbaseDal call, so writes
            /// accumulate where the test can read them.
            /// </summary>
            public readonly Dal Data = new Dal();
            public Termbase() : base("law01") { }
            protected override ITermbaseDataAccess GetTermbaseDal() => Data;
            public override TermbaseDetails GetDetails() => new TermbaseDetails { FriendlyName = "Law", Description = "Legal" };
            public override PhysicalTermbaseInfo GetPhysicalTermbaseInfo() => new PhysicalTermbaseInfo { Owner = "anna" };
            public override void UpdateTermbaseNameAndDescription(string friendlyName, string description) { }
            public override void UpdateTermbaseDefinition(string termbaseDefinitionXml) { }
            public override CatalogObject[] GetAllCatalogObjects() => new CatalogObject[0];
            public override CatalogObject[] GetMyCatalogObjectsOfType(CatalogObjectType type) => new CatalogObject[0];
        }

        [Fact]
        public void DefinitionIsTheParsedCatalogObjectMinusTwo()
        {
            // The definition parsed from object -2 has two indexes and Note as its first field.
            var definition = new Termbase().GetTermbaseDefinition();

            Assert.Equal(2, definition.Indices.Count);
            Assert.Equal("Note", definition.Fields[0].Label);
        }

        [Fact]
        public void FirstSystemInputModelSetsTheSortOptionsAndTakesTheDefaultName()
        {
            var termbase = new Termbase();
            // SystemInputModelId is null, so no system input model exists yet and a new catalog
            // object is created.
            termbase.AddSystemCatalogObject(CatalogObjectType.InputModel, "Mine", "", XmlProcessorTests.Definition);

            // Case-insensitive (1) in the low word, ignore non-alpha (1) in the high word.
            Assert.Equal(65537, termbase.Data.Properties[TermbaseProperty.SortOptions]);
            // The given name "Mine" is replaced by "Default input model". User and role are -1,
            // and the object is flagged as a system object.
            Assert.Equal("InputModel:Default input model:-1:-1:True", termbase.Data.Added[0]);
            // The XML is stored under the new object's id 41.
            Assert.Equal(XmlProcessorTests.Definition, termbase.Data.Objects[41]);

            var existing = new Termbase();
            // With an existing system input model (5), nothing is added, the sort options are left
            // alone, and the XML overwrites object 5.
            existing.Data.SystemInputModelId = 5;
            existing.AddSystemCatalogObject(CatalogObjectType.InputModel, "Mine", "", "<model/>");
            Assert.Empty(existing.Data.Added);
            Assert.Empty(existing.Data.Properties);
            Assert.Equal("<model/>", existing.Data.Objects[5]);
        }

        [Fact]
        public void ReadOnlyTermbaseRefusesImportAndExportObjectsAndAllWrites()
        {
            var termbase = new Termbase();
            termbase.Data.ReadOnly = true;
            termbase.Data.Types[4] = CatalogObjectType.Import;
            termbase.Data.Objects[4] = "<import/>";
            termbase.Data.Types[6] = CatalogObjectType.Filter;
            termbase.Data.Objects[6] = "<filter/>";

            // On a read-only termbase, reading an Import object throws with TermbaseRO while a
            // Filter object is still returned. Writing any object throws.
            Assert.Equal(TermbaseErrorCode.TermbaseRO, Assert.Throws<TermbaseException>(() => termbase.GetCatalogObjectXml(4)).ErrorCode);
            Assert.Equal("<filter/>", termbase.GetCatalogObjectXml(6));
            Assert.Throws<TermbaseException>(() => termbase.PutCatalogObjectXml(6, "<f/>"));
        }

        [Fact]
        public void CatalogObjectsAreCheckedBeforeTheyAreStored()
        {
            var termbase = new Termbase();

            // A 51-character name is refused, and a role may not be given a TermbaseDefinition
            // object.
            Assert.Throws<ArgumentException>(() => termbase.AddCatalogObjectForUser(3, new string('n', 51), CatalogObjectType.Filter, ""));
            Assert.Throws<ArgumentException>(() => termbase.AddCatalogObjectForRole(3, "n", CatalogObjectType.TermbaseDefinition, ""));
            // An object added for role 3 is stored with user -1 and gets the stub's first id, 41.
            Assert.Equal(41, termbase.AddCatalogObjectForRole(3, "n", CatalogObjectType.Filter, ""));
            Assert.Equal("Filter:n:-1:3:False", termbase.Data.Added[0]);

            // Passing true as the third argument stamps the object's version, recorded here as
            // Database85.
            termbase.PutCatalogObjectXml(41, "<f/>", true);
            Assert.Equal(DatabaseVersion.Database85, termbase.Data.Stamped);
        }

        [Fact]
        public void StatisticsGatherDetailsCopyrightCountsAndEveryIndex()
        {
            // Statistics combine GetDetails, the contents of blob -4, the entry count, the
            // statistics of each name from GetIndexNames in that order, and the physical info.
            var statistics = new Termbase().GetStatistics();

            Assert.Equal("Law", statistics.FriendlyName);
            Assert.Equal("(c) tests", statistics.Copyright);
            Assert.Equal(7, statistics.EntryCount);
            Assert.Equal(new[] { "English", "Arabic" }, statistics.Indexes.ConvertAll(i => i.Name));
            Assert.Equal("anna", statistics.PhysicalInfo.Owner);
        }

        [Fact]
        public void UsabilityFollowsTheDatabaseVersion()
        {
            // A Filter is editable under Database75 but only usable under Database85.
            // DuplicateFilter is unusable under Database81, an unknown version (900) makes a
            // Filter unusable, and the type None throws ArgumentException.
            var matrix = CatalogObjectVersionMatrix.Instance;

            Assert.Equal(CatalogObjectUsability.Editable, matrix.GetUsability(CatalogObjectType.Filter, DatabaseVersion.Database75));
            Assert.Equal(CatalogObjectUsability.Usable, matrix.GetUsability(CatalogObjectType.Filter, DatabaseVersion.Database85));
            Assert.Equal(CatalogObjectUsability.Unusable, matrix.GetUsability(CatalogObjectType.DuplicateFilter, DatabaseVersion.Database81));
            Assert.Equal(CatalogObjectUsability.Unusable, matrix.GetUsability(CatalogObjectType.Filter, (DatabaseVersion)900));
            Assert.Throws<ArgumentException>(() => matrix.GetUsability(CatalogObjectType.None, DatabaseVersion.Database85));
        }

        [Fact]
        public void LockIsReadWithoutItsCookie()
        {
            // The cookie element is removed and the rest of the lock XML is kept.
            var withCookie = new LockInfo { Lock = "<lock><user>anna</user><cookie>secret</cookie></lock>" }.GetLockWithoutCookie();

            Assert.Equal("<lock><user>anna</user></lock>", withCookie.ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
            // Lock text that is not well-formed XML gives null rather than throwing.
            Assert.Null(new LockInfo { Lock = "<lock>" }.GetLockWithoutCookie());
        }
    }
}
