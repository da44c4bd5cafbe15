/*
 * Runs the tracking enable tool against a package tracking store and a registry set up for each
 * test, then checks what it changed. The constructor keeps any existing store text and points
 * Mono's registry at the test's temp folder. Dispose writes the kept store back, or deletes the
 * store, and removes the folder. Prepare writes a store with the package under a placeholder suite
 * next to an empty target suite. It also writes a suite file naming an MSI package, and an
 * uninstall registry entry whose command line names that suite file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.Tests;
using Xunit;

namespace Garletor.Tools.Tests
{
    /// <summary>
    /// Tracking enable reads the package tracking store from the common application data folder (/usr/share under Mono)
    /// and the suite's uninstall entry from the registry (MONO_REGISTRY_PATH points Mono's registry at a test folder).
    /// </summary>
    public class TrackingEnableTests : IDisposable
    {
        const string Exe = "Garletor.Tools.TrackingEnable.exe";
        /// <summary>
        /// Written in lower case; one test passes it upper-cased and expects the lower-case form in
        /// the store.
        /// </summary>
        const string Package = "6f9619ff-8b86-d011-b42d-00c04fc964ff";
        static readonly XNamespace Suite = "http://www.garletor.com/chainer/Suite.xsd";

        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        /// <summary>
        /// The tool reads this fixed path, so whatever file is already there is saved and restored
        /// around each test.
        /// </summary>
        readonly string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GARLETOR", "Chainer", "PackageTracking.xml");
        readonly string savedStore;

        public TrackingEnableTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(store));
            if (File.Exists(store))
                savedStore = File.ReadAllText(store);
            // Set on this process before any tool runs.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
        }

        public void Dispose()
        {
            if (savedStore != null)
                File.WriteAllText(store, savedStore);
            else
                File.Delete(store);
            Directory.Delete(dir, true);
        }

        string Prepare()
        {
            new XDocument(new XElement("PackageTracking",
                new XElement("Suite", new XAttribute("Id", "^PHANTOM^"), new XElement("Package", new XAttribute("Id", Package))),
                new XElement("Suite", new XAttribute("Id", "{SUITE}")))).Save(store);
            var suiteFile = Path.Combine(dir, "suite.xml");
            new XDocument(new XElement(Suite + "Suite", new XElement(Suite + "MSIPackage", new XAttribute("Name", "Studio")))).Save(suiteFile);
            // Mono's file-based registry keeps each key as a folder, with the key's values in
            // values.xml; the last folder is the suite id in lower case.
            var key = Directory.CreateDirectory(Path.Combine(dir, "registry", "LocalMachine", "software", "microsoft", "windows", "currentversion", "uninstall", "{suite}"));
            new XElement("values", new XElement("value", new XAttribute("name", "UninstallString"), new XAttribute("type", "string"),
                "\"chainer.exe\" -suite \"" + suiteFile + "\"")).Save(Path.Combine(key.FullName, "values.xml"));
            return suiteFile;
        }

        [Fact]
        public void MovesThePackageIntoItsSuiteAndTurnsOnItsTracking()
        {
            var suiteFile = Prepare();

            // Arguments are the suite id, the package code and the MSI package name in the suite
            // file.
            var result = Programs.Run(Exe, "{SUITE} " + Package.ToUpper() + " Studio");

            Assert.Equal(0, result.ExitCode);
            var suites = XDocument.Load(store).Root.Elements("Suite").ToDictionary(s => (string)s.Attribute("Id"));
            // The placeholder suite is left with no packages, so the package was moved, not
            // copied.
            Assert.Empty(suites["^PHANTOM^"].Elements());
            Assert.Equal(Package, (string)suites["{SUITE}"].Element("Package").Attribute("Id"));
            Assert.Equal("true", (string)XDocument.Load(suiteFile).Root.Element(Suite + "MSIPackage").Attribute("Track"));
        }

        [Fact]
        public void ASuiteThatIsNotInTheStoreChangesNothing()
        {
            Prepare();
            var before = File.ReadAllText(store);

            var result = Programs.Run(Exe, "{OTHER} " + Package + " Studio");

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("{OTHER} is not registered.", result.Output);
            Assert.Equal(before, File.ReadAllText(store));
        }

        [Fact]
        public void WrongArgumentsAreReportedAndFailuresExitWithMinusOne()
        {
            var usage = Programs.Run(Exe, "{SUITE} " + Package);
            // Too few arguments print the usage message, yet the tool still exits with 0.
            Assert.Equal(0, usage.ExitCode);
            Assert.Contains("Parameters incorrect", usage.Output);

            var notAGuid = Programs.Run(Exe, "{SUITE} not-a-guid Studio");
            // The exit code -1 is reported by the process as 255.
            Assert.Equal(255, notAGuid.ExitCode);
            Assert.Contains("An exception was caught", notAGuid.Output);
        }
    }
}
