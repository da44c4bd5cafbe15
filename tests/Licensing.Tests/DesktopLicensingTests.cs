/*
 * Drives two licensing UI controls without showing them. The diagnostic page runs twice against a
 * manager set to use a license server for a product with no license, and its results text is
 * checked line by line. The activation page's button is checked against what is typed in its code
 * box. Field reads private control fields by reflection, because the tests need the results box,
 * the code box and the button directly.
 */
using System.Reflection;
using System.Windows.Forms;
using Garletor.Core.FileCheck;
using Garletor.DesktopLicensing;
using Garletor.DesktopLicensing.Core;
using Xunit;

namespace Garletor.Licensing.Tests
{
    public class DesktopLicensingTests
    {
        /// <summary>
        /// The name must match a non-public instance field declared on the control's own type, or
        /// GetField finds nothing.
        /// </summary>
        private static T Field<T>(object control, string name) =>
            (T)control.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);

        /// <summary>
        /// These product numbers reappear in the Product Info line the diagnostic output must
        /// contain.
        /// </summary>
        private static LicenseManager Manager() =>
            new LicenseManager(new Product(new ProductInfo { ProductId = 7, CustomerNumber = "C1", X = 1, Y = 2, Z = 3 }), ProviderTests.RegistryPath)
            {
                UseLicenseServer = true,
                CurrentLicenseServer = "licenses.local"
            };

        [Fact]
        public void DiagnosticsListTheEngineAndTheRefusedLicense()
        {
            var manager = Manager();
            using (var form = new LicenseManagerForm(manager))
            using (var page = new DiagnosticPageControl { LicenseManager = manager, LicenseManagerForm = form })
            {
                page.RunDiagnostic();
                // The second run appends to the first, so the results hold two "End ----" markers.
                page.RunDiagnostic();

                var results = Field<TextBox>(page, "_resultsTextBox").Text;
                Assert.Contains("Service Version: [N/A]", results);
                Assert.Contains("FileCheck DLL Version: [N/A]", results);
                Assert.Contains("Using License Server: licenses.local", results);
                Assert.Contains("Product Info: ID: 7, CN: C1, X:1, Y:2, Z:3", results);
                Assert.Contains("Attempting to obtain a license... Failed: No license was found for this product.", results);
                // Splitting on the marker gives one more piece than there are markers, so the
                // count of 2 means two runs.
                Assert.Equal(2, results.Split(new[] { "End ----" }, System.StringSplitOptions.None).Length - 1);
                // The failed license attempt leaves no current license on the manager.
                Assert.Null(manager.CurrentLicense);
            }
        }

        [Fact]
        public void ActivateButtonFollowsTheCodeInTheBox()
        {
            var manager = Manager();
            using (var form = new LicenseManagerForm(manager))
            using (var page = new OnlineActivationControl { LicenseManager = manager, LicenseManagerForm = form })
            {
                var code = Field<TextBox>(page, "_activationCodeTextBox");
                var activate = Field<Button>(page, "_activateButton");

                // Surrounding spaces still enable the button; an empty box disables it.
                code.Text = " ABCD-1234-EFGH ";
                Assert.True(activate.Enabled);
                code.Text = string.Empty;
                Assert.False(activate.Enabled);
            }
        }
    }
}
