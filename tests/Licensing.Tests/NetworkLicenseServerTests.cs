/*
 * Tests the network license server's data service, feature-file upgrade and main view model
 * against a throwaway folder, building each object by reflection because its classes are not
 * public. Each test gets a fresh folder under the temp path, holding the Features XML file, the
 * Activations path and the license file, and Dispose removes it. CreateDataService wires a
 * licensing provider, a features repository, a network provider, a service manager and the data
 * service in that order. The one repository goes to both the network provider and the data
 * service. Store and Stored write and read the Features file with the same list serializer, so
 * tests can seed it and check it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.Xml.Serialization;
using Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic;
using Garletor.Common.Licensing.NetworkLicenseServer.Model;
using Garletor.Common.Licensing.NetworkLicenseServer.UI;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Common.Licensing.Provider.SafeNetRMS;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Garletor.Licensing.Tests
{
    /// <summary>
    /// The network license server's classes are internal to its program; they are made as App makes them.
    /// </summary>
    public class NetworkLicenseServerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so the GUID suffix gives every
        /// test its own folder and no test sees another's files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "license-server-" + Guid.NewGuid().ToString("N"));

        private string Features => Path.Combine(_folder, "Features");
        private string Activations => Path.Combine(_folder, "Activations");
        private string LicenseFile => Path.Combine(_folder, "lservrc");

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The type is looked up by full name in the assembly that holds IDataService; throwOnError
        /// is true, so a mistyped name fails with an exception instead of a null type. NonPublic
        /// lets non-public constructors be used, and the constructor is chosen by matching the
        /// arguments' runtime types.
        /// </summary>
        private static object New(string typeName, params object[] arguments)
        {
            var type = typeof(IDataService).Assembly.GetType("Garletor.Common.Licensing.NetworkLicenseServer." + typeName, true);
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments, null);
        }

        /// <summary>
        /// Each constructor takes objects made on the lines before it, so the order of these steps
        /// cannot change.
        /// </summary>
        private IDataService CreateDataService()
        {
            var configuration = new SafeNetRMSProviderConfiguration(ProviderTests.RegistryPath) { LicenseFilePath = LicenseFile, NetworkLicensingServerName = "localhost" };
            var provider = new SafeNetRMSLicensingProviderFactory().CreateLicensingProvider(configuration, NullLoggerFactory.Instance);
            var repository = New("BusinessLogic.FeaturesFileRepository", Features);
            var networkProvider = New("BusinessLogic.NetworkLicensingProvider", provider, repository, Activations, LicenseFile, NullLoggerFactory.Instance);
            var serviceManager = New("Utils.ServiceManager", "Sentinel RMS License Manager", NullLogger.Instance);
            return (IDataService)New("BusinessLogic.DataService", networkProvider, serviceManager, repository);
        }

        /// <summary>
        /// The folder is created first because File.Create fails when its directory does not exist;
        /// File.Create also truncates any earlier Features file.
        /// </summary>
        private void Store(params ActivatedFeature[] features)
        {
            Directory.CreateDirectory(_folder);
            using (var stream = File.Create(Features))
                new XmlSerializer(typeof(List<ActivatedFeature>)).Serialize(stream, features.ToList());
        }

        private List<ActivatedFeature> Stored()
        {
            using (var stream = File.OpenRead(Features))
                return (List<ActivatedFeature>)new XmlSerializer(typeof(List<ActivatedFeature>)).Deserialize(stream);
        }

        /// <summary>
        /// ActivationDateTime is a fixed base day plus the given minutes, so the minutes order an
        /// activation's features; for example, minutes 2 gives two minutes past midnight.
        /// ProductKey is derived from the AID, as "pk-a1" for "a1", and the quantities are 2 of 5
        /// with 3 remaining.
        /// </summary>
        private static ActivatedFeature Feature(string aid, string product, string feature, int minutes) =>
            new ActivatedFeature { AID = aid, ProductKey = "pk-" + aid, ProductName = product, FeatureName = feature, Version = "2024", Quantity = 2, TotalQuantity = 5, RemainingQuantity = 3, ActivationDateTime = new DateTime(2024, 1, 1).AddMinutes(minutes), LicenseStorage = "lservrc" };

        [Fact]
        public void ActivatedLicensesAreListedOncePerActivationFromItsNewestFeature()
        {
            // Covers an activation with two features, a single named product, a null product with
            // one feature and with two, and an entry with an empty AID that must not be listed.
            Store(Feature("a1", "Garletor Studio Professional", "F1", 1), Feature("a1", "Garletor Studio Professional", "F2", 2),
                Feature("a2", "Other Tool", "O", 1),
                Feature("a3", null, "Lonely", 1),
                Feature("a4", null, "X", 1), Feature("a4", null, "Y", 2),
                Feature("", "Garletor Studio", "none", 3));

            var licenses = CreateDataService().LoadActivatedLicenses();

            Assert.Equal(new[] { "a1", "a2", "a3", "a4" }, licenses.Select(l => l.AID));
            // A known product name is expected in a shortened form, and a null one as "Unknown
            // product".
            Assert.Equal(new[] { "Studio", "Other Tool", "Unknown product", "Unknown product" }, licenses.Select(l => l.ProductName));
            // With a product, the version is appended; without one, a single feature gives its own
            // name, while two features give "Unknown feature" with the newest feature's name, Y at
            // minute 2, in parentheses.
            Assert.Equal(new[] { "Garletor Studio Professional 2024", "Other Tool 2024", "Lonely", "Unknown feature (Y)" }, licenses.Select(l => l.VersionedProductName));
            // a1's date comes from F2, the feature at minute 2 rather than minute 1, so the newest
            // feature supplies the activation's values.
            Assert.Equal(new DateTime(2024, 1, 1, 0, 2, 0), licenses[0].ActivatedDateTime);
            Assert.Equal(3, licenses[0].RemainingQuantity);
        }

        [Fact]
        public void RefusedActivationWritesNothing()
        {
            var service = CreateDataService();

            // A random GUID is refused by the provider, and the test requires that the refusal
            // leaves no Features, Activations or license file behind.
            Assert.Throws<LicensingProviderException>(() => service.ActivateLicenseAsync(Guid.NewGuid().ToString(), 2).GetAwaiter().GetResult());

            Assert.False(File.Exists(Features));
            Assert.False(File.Exists(Activations));
            Assert.False(File.Exists(LicenseFile));
        }

        [Fact]
        public void RefusedDeactivationKeepsTheLicenseInstalled()
        {
            Store(Feature("a1", "Garletor Studio", "F1", 1));
            var stored = File.ReadAllText(Features);
            // The license file is seeded so that the test can show a refused deactivation does not
            // remove its line.
            File.WriteAllLines(LicenseFile, new[] { "license a1" });

            Assert.Throws<LicensingProviderException>(() => CreateDataService().DeactivateLicensesAsync(new List<string> { "a1" }).GetAwaiter().GetResult());

            // Comparing raw text proves the Features file was not rewritten at all, not merely
            // that it deserializes to the same list.
            Assert.Equal(stored, File.ReadAllText(Features));
            Assert.Equal(new[] { "license a1" }, File.ReadAllLines(LicenseFile));
        }

        [Fact]
        public void FeatureFileUpgradeRenamesTheOldLicenseStorage()
        {
            var old = Feature("a1", "Garletor Studio", "F1", 1);
            old.LicenseStorage = @"C:\Program Files (x86)\Common Files\SafeNet Sentinel\Sentinel RMS License Manager\WinNT\lservrc";
            var none = Feature("a2", "Garletor Studio", "F2", 1);
            none.LicenseStorage = null;
            Store(old, none);

            // FeatureFile takes the file wrapper with read and write access plus an XML
            // manipulator on the same path. Upgrade is public on a non-public type, so it is
            // reached by reflection with no arguments.
            var file = New("FileWithPermission", Features, FileIOPermissionAccess.Read | FileIOPermissionAccess.Write);
            var upgrade = New("FeatureFile", file, New("XmlFileManipulator", Features));
            upgrade.GetType().GetMethod("Upgrade").Invoke(upgrade, null);

            var features = Stored();
            // Only the folder segment of the old storage path is renamed; a null LicenseStorage
            // stays null.
            Assert.Equal(@"C:\Program Files (x86)\Common Files\Thales\Sentinel RMS License Manager\WinNT\lservrc", features[0].LicenseStorage);
            Assert.Null(features[1].LicenseStorage);
        }

        [Fact]
        public void ActivationNeedsAGuidCodeAndAQuantityWithinTheLimit()
        {
            // The view model's second and third constructor arguments are passed as null.
            var model = New("UI.MainWindowViewModel", CreateDataService(), null, null, NullLoggerFactory.Instance);
            var activate = (System.Windows.Input.ICommand)model.GetType().GetProperty("ActivateCommand").GetValue(model);
            var code = model.GetType().GetProperty("ActivationCode");
            var quantity = model.GetType().GetProperty("QtyToActivate");

            // With no code set, the command cannot run; text that does not parse as a GUID keeps
            // it disabled, and a GUID enables it.
            Assert.False(activate.CanExecute(null));
            code.SetValue(model, "not a code");
            Assert.False(activate.CanExecute(null));
            code.SetValue(model, Guid.NewGuid().ToString());
            Assert.True(activate.CanExecute(null));

            // The quantity setter clamps to the range 0 to 1000: 5000 is stored as 1000 and -3 as
            // 0.
            quantity.SetValue(model, 5000);
            Assert.Equal(1000, quantity.GetValue(model));
            quantity.SetValue(model, -3);
            Assert.Equal(0, quantity.GetValue(model));
            // A quantity of 0 disables the command even though the code is a valid GUID.
            Assert.False(activate.CanExecute(null));
        }
    }
}
