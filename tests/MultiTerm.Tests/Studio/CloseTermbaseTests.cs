/*
 * Drives a real TermbaseService that holds two server termbases built from Moq objects. It checks
 * which termbase is active after one is closed, what TermbaseActivated reports, and that
 * ClosingTermbases is false again afterwards.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Editor;
using Garletor.MultiTerm.TMO.Interop;
using Moq;
using Xunit;

namespace Garletor.MultiTerm.Tests.Studio
{
    /// <summary>
    /// Closing one of the open termbases through the editor's termbase service (the termbase list's Close): the
    /// termbases are server termbases the engine has opened (stood in for by their engine objects).
    /// </summary>
    public class CloseTermbaseTests
    {
        private readonly TermbaseService _service = new TermbaseService();
        private readonly TermbaseStatus _legal = Termbase("Legal");
        private readonly TermbaseStatus _medical = Termbase("Medical");

        public CloseTermbaseTests()
        {
            // The service's connector must exist before any termbase is added; the test fails here
            // if it does not.
            Assert.NotNull(_service.Connector);
            _service.Termbases.Add(_legal);
            _service.Termbases.Add(_medical);
        }

        [Fact]
        public void Closing_a_termbase_that_is_not_the_active_one_leaves_the_active_one()
        {
            _service.ActivateTermbase(_legal);
            TermbaseStatus told = _legal;
            // told starts at _legal and the handler is added only after activation, so the check
            // below fails if closing _medical raises TermbaseActivated with any other termbase.
            _service.TermbaseActivated += termbase => told = termbase;

            _service.CloseTermbase(_medical);

            Assert.Same(_legal, _service.ActiveTermbase);
            Assert.Same(_legal, told);
            // Only the closed termbase is removed from the list.
            Assert.Equal(new[] { _legal }, _service.Termbases);
            Assert.False(_service.ClosingTermbases);
        }

        [Fact]
        public void Closing_the_active_termbase_activates_the_one_still_open()
        {
            _service.ActivateTermbase(_legal);
            // told starts as null, so the check below passes only if closing raises the event with
            // _medical.
            TermbaseStatus told = null;
            _service.TermbaseActivated += termbase => told = termbase;

            _service.CloseTermbase(_legal);

            Assert.Same(_medical, _service.ActiveTermbase);
            Assert.Same(_medical, told);
            Assert.False(_service.ClosingTermbases);
        }

        /// <summary>A server termbase with one index, English, that the user may read and write, and one layout.</summary>
        private static TermbaseStatus Termbase(string name)
        {
            var english = new Mock<Index>();
            english.Setup(index => index.Label).Returns("English");
            english.Setup(index => index.Locale).Returns("EN");
            var permission = new Mock<IIndexPermissions>();
            permission.Setup(p => p.Read).Returns(true);
            permission.Setup(p => p.Write).Returns(true);
            // DefaultValue.Mock makes members left unset return mocks instead of null, so chained
            // reads such as AccessPermissions.IndexesPermissions do not throw.
            var termbase = new Mock<ITermbase> { DefaultValue = DefaultValue.Mock };
            termbase.Setup(t => t.Name).Returns(name);
            termbase.Setup(t => t._IsLocal).Returns(false);
            termbase.Setup(t => t.LayoutDefinitions.Count).Returns(1);
            // The read and write index lists both name English, the label of the one index.
            termbase.Setup(t => t.AccessPermissions.IndexesPermissions.ReadIndexes).Returns("<indexes><index><name>English</name></index></indexes>");
            termbase.Setup(t => t.AccessPermissions.IndexesPermissions.WriteIndexes).Returns("<indexes><index><name>English</name></index></indexes>");
            // Permission for any index key grants both read and write.
            termbase.Setup(t => t.AccessPermissions.IndexesPermissions[It.IsAny<object>()]).Returns(permission.Object);

            var info = new TermbaseInfo(new TermbaseConnector()) { Termbase = termbase.Object };
            // The same English index serves as both source and target.
            return new TermbaseStatus { Information = info, Source = english.Object, Target = english.Object };
        }
    }
}
