using System.Linq;
using Garletor.TellMe.ProviderApi;
using Garletor.TellMe.Search.Implementation;
using Xunit;

namespace Garletor.Services.Tests
{
    public class TellMeSearchTests
    {
        private class TestAction : AbstractTellMeAction
        {
            public override bool IsAvailable => true;

            public override void Execute()
            {
            }
        }

        [Fact]
        public void FindsActionsByWholeWordsAndLastPrefix()
        {
            var open = new TestAction { Name = "Open", Keywords = new[] { "open file" } };
            var save = new TestAction { Name = "Save", Keywords = new[] { "save file", "store" } };
            var service = new SearchService(new Trie<AbstractTellMeAction>(new Node<AbstractTellMeAction>()));
            service.Populate(new[] { open, save });

            Assert.Equal(new[] { open, save }, service.Search("fi").ToArray());
            Assert.Equal(new[] { save }, service.Search("file sto").ToArray());
            Assert.Empty(service.Search("fil open"));
            Assert.Empty(service.Search("print"));
        }
    }
}
