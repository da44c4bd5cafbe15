using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.UI.WPF
{
    public partial class AboutView
    {
        /// <summary>
        /// These file names are resolved against the folder of the assembly holding this class, not
        /// the working directory.
        /// </summary>
        private const string LgplFileName = "ThirdPartyLicenseReadme.txt";
        private const string GplFileName = "GPLReadme.txt";
        private const string ApacheLicenseFileName = "ApacheLicenseReadme.txt";
        private const string SafeNetLicenseFileName = "SafeNetLicenseReadme.txt";

        public AboutView(string licenseDescription)
        {
            // Must run first, because it creates the named text blocks and hyperlinks that the
            // following lines and EnableLinks assign.
            InitializeComponent();

            var buildVersion = Versions.GetBuildVersion();
            //For the About screen, get the Product Description from Garletor.Versioning.Versions class attributes.
            var productDescription = Versions.ProductDescription;
            
            ProductTextblock.Text = string.Format(StringResources.AboutDialog_ProductAndVersion,
                productDescription, buildVersion);
            // The title uses a fixed application name rather than the product description shown
            // above it.
            TitleTextBlock.Text = string.Format(StringResources.AboutDialog_AboutApplicationX, "MideLix");
            CopyRight.Text = Versions.Copyright;

            // The license text is shown exactly as the caller passes it.
            LicenseBlock.Text = licenseDescription;
            DescriptionBlock.Text = StringResources.AboutDialog_Description;

            EnableLinks();
        }

        private string GetGplFilePath()
        {
            Assembly openAssembly = typeof(AboutView).Assembly;
            // Location is the full path of the loaded assembly file; its directory plus the file
            // name gives the expected license file.
            return Path.Combine(Path.GetDirectoryName(openAssembly.Location), GplFileName);
        }

        private string GetApacheLicenseFilePath()
        {
            Assembly openAssembly = typeof(AboutView).Assembly;
            return Path.Combine(Path.GetDirectoryName(openAssembly.Location), ApacheLicenseFileName);
        }

        private string GetLgplFilePath()
        {
            Assembly openAssembly = typeof(AboutView).Assembly;
            return Path.Combine(Path.GetDirectoryName(openAssembly.Location), LgplFileName);
        }

        private string GetSafeNetLicenseFilePath()
        {
            Assembly openAssembly = typeof(AboutView).Assembly;
            return Path.Combine(Path.GetDirectoryName(openAssembly.Location), SafeNetLicenseFileName);
        }

        private void GplHyperLink_OnClick(object sender, RoutedEventArgs e)
        {
            var path = GetGplFilePath();
            if (!string.IsNullOrEmpty(path))
            {
                // Reached only through a hyperlink that EnableLinks enabled, meaning the file
                // existed when the window was built.
                System.Diagnostics.Process.Start(path);
            }
        }

        private void LgplHyperLink_OnClick(object sender, RoutedEventArgs e)
        {
            var path = GetLgplFilePath();
            if (!string.IsNullOrEmpty(path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        private void ApacheHyperLink_OnClick(object sender, RoutedEventArgs e)
        {
            var path = GetApacheLicenseFilePath();
            if (!string.IsNullOrEmpty(path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        private void SafeNetHyperLink_OnClick(object sender, RoutedEventArgs e)
        {
            var path = GetSafeNetLicenseFilePath();
            if (!string.IsNullOrEmpty(path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        private void EnableLinks()
        {
            // Existence is checked once, at construction; files added or removed while the window
            // is open do not change which links are enabled.
            var path = GetLgplFilePath();
            LgplHyperLink.IsEnabled = !string.IsNullOrEmpty(path) && File.Exists(path);

            path = GetGplFilePath();
            GplHyperLink.IsEnabled = !string.IsNullOrEmpty(path) && File.Exists(path);

            path = GetApacheLicenseFilePath();
            ApacheHyperLink.IsEnabled = !string.IsNullOrEmpty(path) && File.Exists(path);

            path = GetSafeNetLicenseFilePath();
            SafeNetHyperLink.IsEnabled = !string.IsNullOrEmpty(path) && File.Exists(path);
        }
    }
}
