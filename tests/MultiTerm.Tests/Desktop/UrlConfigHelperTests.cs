/*
 * Writes a URL configuration with two ids, each with a German variant, loads it under a de-DE UI
 * culture and checks that each id returns its own German address rather than the other's or the
 * default.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Xunit;

namespace Garletor.MultiTerm.Tests.Desktop
{
    /// <summary>
    /// The web addresses of a URL configuration file, each in the UI language where the file has one.
    /// </summary>
    public class UrlConfigHelperTests
    {
        [Fact]
        public void Each_url_gives_its_own_address_for_the_ui_language()
        {
            // A new Guid in the name keeps this file from meeting another run's in the shared temp
            // folder.
            string file = Path.Combine(Path.GetTempPath(), "urls-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file,
                "<UrlsConfig>" +
                "<Url id='Help' value='https://example.com/help'><CultureUrl id='de' value='https://example.com/de/help'/></Url>" +
                "<Url id='Shop' value='https://example.com/shop'><CultureUrl id='de' value='https://example.com/de/shop'/></Url>" +
                "</UrlsConfig>");
            // Kept so the finally block can restore it; without that, later work on this thread
            // would run under de-DE.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The file's variants have id 'de', so the test expects a de-DE culture to pick
                // them.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                var helper = new UrlConfigHelper();
                helper.LoadConfigurationSection(file);

                Assert.Equal("https://example.com/de/help", helper.GetCurrentCultureUrl("Help"));
                Assert.Equal("https://example.com/de/shop", helper.GetCurrentCultureUrl("Shop"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                File.Delete(file);
            }
        }
    }
}
