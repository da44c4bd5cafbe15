/*
 * Checks that the wrappers in the COM namespace carry values across in both directions. A core hit
 * term wrapped for COM keeps its term and exposes the very same core object. COM termbase search
 * parameters, including a nested starting position, become core parameters with the same termbase
 * name and entry id.
 */
using System.Linq;
using Garletor.MultiTerm.COM;
using Xunit;
using CoreSearch = Garletor.MultiTerm.Core.Common.Search;

namespace Garletor.MultiTerm.Tests.Core
{
    public class ComWrappersTests
    {
        [Fact]
        public void SearchObjectsCrossTheComBoundaryWithTheirValues()
        {
            var found = new CoreSearch.HitTerm { TermbaseName = "Glossary", Term = "water", EntryId = 4, Score = 90 };

            IHitTerm[] forCom = HitTerm.GetCOMInterfaceArray(new CoreSearch.IHitTerm[] { found });
            Assert.Equal("water", forCom.Single().Term);
            // Assert.Same shows the wrapper holds the core instance itself, not a copy.
            Assert.Same(found, ((HitTerm)forCom.Single()).CoreObject);

            var position = new SearchPosStruct { CoreObject = new CoreSearch.SearchPosStruct { EntryId = 4 } };
            var termbase = new TermbaseSearchParams { TermbaseName = "Glossary", StartingPosNext = position };
            // The position wrapper's core object reaches the core parameters, so its entry id 4
            // reads back.
            CoreSearch.ITermbaseSearchParams core = TermbaseSearchParams.GetCoreInterfaceArray(new ITermbaseSearchParams[] { termbase }).Single();
            Assert.Equal("Glossary", core.TermbaseName);
            Assert.Equal(4, core.StartingPosNext.EntryId);
        }
    }
}
