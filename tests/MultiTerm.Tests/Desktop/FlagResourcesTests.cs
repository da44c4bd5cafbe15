using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.MultiTerm.Desktop.Common;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The flag shown beside a language's name in the terminology program's lists.
    /// </summary>
    public class FlagResourcesTests
    {
        [Fact]
        public void A_language_shows_its_own_flag()
        {
            var language = new Language("de-DE");

            Assert.Same(Languages.GetFlag(language.CultureInfo.LCID), new FlagResources(language).Image);
        }
    }
}
