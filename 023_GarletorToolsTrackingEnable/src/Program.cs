/*
 * Registers a package with a suite's tracking data and turns on tracking for it in the suite file.
 * Main sets up logging and expects three arguments: a suite id, an upgrade code parsed as a Guid,
 * and an MSIPackage name. EnableTracking then edits the tracking XML under common application
 * data. It adds the package to the suite, removes it from the phantom suite, and saves only if
 * something changed. Next it reads the suite's uninstall string from the registry, extracts the
 * suite file path and sets Track="true" on the named MSIPackage. Inform sends every message to
 * both the log and the console.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using log4net.Core;
using Garletor.Tools.Chainer.Customisation;
using Garletor.Tools.Common;

namespace Garletor.Tools.TrackingEnable
{
    sealed class Program
    {
        #region Constants

        /// <summary>
        /// Package entries under this suite id are removed once the package is added to a real
        /// suite.
        /// </summary>
        const string PHANTOM_SUITE_ID = "^PHANTOM^";

        #endregion

        #region Properties

        /// <summary>
        /// Set at the start of Main; Inform dereferences it, so it must be set before any message
        /// is written.
        /// </summary>
        internal static LogCoordinator Logger
        { get; set; }

        #endregion

        #region Ctor

        static int Main( string[] args )
        {
            // Stays 0 even when the argument count is wrong; only an exception yields -1.
            var result = 0;
            try
            {
                var logDir = new FileSpy().SpecialFolderPath( Environment.SpecialFolder.CommonApplicationData ) / new PathString( @"GARLETOR\Chainer\Logs" );
                var logFileName = new PathString( "TrackingEnable" );
                // Level.All records everything, including Debug entries from trace output.
                Logger = new LogCoordinator( logDir, logFileName, Level.All );
                Inform( "logging enabled, program starting." );

                if ( ( args.Length == 3 ) )
                {
                    var id = args[0];
                    var upgradeCode = args[1].ToLower();
                    var packageName = args[2];
                    // A malformed upgrade code makes the Guid constructor throw, which the catch
                    // turns into exit code -1.
                    var packageGuid = new Guid( upgradeCode );
                    EnableTracking( id, packageGuid, packageName );
                }
                else
                {
                    Inform( "Parameters incorrect: Enter a SuiteID and an upgrade code and MSIPackage@Name." );
                }
            }
            catch ( Exception ex )
            {
                Inform( "An exception was caught: " + ex.Message );
                result = -1;
            }
            finally
            {
                // Logger is still null if the log setup threw, hence the check.
                if ( Logger != null ) { Logger.Log.Info( "Logging ended." ); }
            }

            return result;
        }

        #endregion

        private static void EnableTracking( string id, Guid package, string packageName )
        {
            Inform( "Suite ID : " + id );
            Inform( "Package Name : " + packageName );
            Inform( "Package guid : " + package );

            Inform( "Updating Package Tracking Store" );
            var saveTracking = false;
            var pathString = new FileSpy().SpecialFolderPath( Environment.SpecialFolder.CommonApplicationData );
            pathString /= new PathString( @"GARLETOR\Chainer\PackageTracking.xml" );

            XDocument p2t = XDocument.Load( pathString.ToString() );
            // SingleOrDefault throws if two Suite elements share the Id. A missing Id attribute
            // casts to null and never matches.
            var suite = p2t.Descendants( "Suite" ).SingleOrDefault( p => ( string )p.Attribute( "Id" ) == id );

            if ( suite != null )
            {
                Inform( "Found Suite in Package Tracking Store" );
                // Guid.ToString gives lowercase hyphenated digits without braces, so stored Ids in
                // any other form do not match.
                var rpackage = suite.Descendants( "Package" ).SingleOrDefault( p => ( string )p.Attribute( "Id" ) == package.ToString() );
                if ( rpackage == null )
                {
                    saveTracking = true;
                    suite.Add( new XElement( "Package", new XAttribute( "Id", package.ToString() ) ) );
                    Inform( "Added package  " + package + " to suite " + id );
                }
                else
                {
                    Inform( "Suite " + id + " contains pacakge " + package + " already" );
                }

                // The phantom suite is only searched when the real suite was found.
                var phantomSuite = p2t.Descendants( "Suite" ).SingleOrDefault( p => ( string )p.Attribute( "Id" ) == PHANTOM_SUITE_ID );
                if ( phantomSuite != null )
                {
                    var rPhantompackage = phantomSuite.Descendants( "Package" ).SingleOrDefault( p => ( string )p.Attribute( "Id" ) == package.ToString() );
                    if ( rPhantompackage != null )
                    {
                        saveTracking = true;
                        rPhantompackage.Remove();
                        Inform( "Removed package  " + package + " from suite " + PHANTOM_SUITE_ID );
                    }
                }
                else
                {
                    Inform( "No phantom suite, this is impossible. " );
                }

                // Set only by an add or a remove, so an unchanged store is not rewritten.
                if ( saveTracking )
                {
                    Inform( "Saving updated package tracking store." );
                    p2t.Save( pathString.ToString() );
                }

                p2t = null;

                Inform( "Updating Suite file" );
                var uninstallString = new RegistrySpy().GetValue( ( @"HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + id + @"\UninstallString" ), RegistrySpy.View.Default );
                Inform( "Found UninstallString : " + uninstallString.ToString() );
                // The capture is greedy. For `x.exe -suite "C:\s\a.xml"` it yields C:\s\a.xml, but
                // it always runs to the last double quote in the string.
                var regex = new Regex( "\\-suite \"(.*)\"" );
                var match = regex.Match( uninstallString.ToString() );
                if ( match.Success )
                {
                    Inform( "Extracted Suite path : " + match.Groups[1].Value );
                    var pathSuite = new PathString( match.Groups[1].Value );
                    var cns = "http://www.garletor.com/chainer/Suite.xsd";
                    var ns = ( XNamespace ) cns;
                    var S = XDocument.Load( pathSuite.ToString() );

                    Inform( "Suite file loaded" );
                    // Elements in the suite file are namespaced, so the element name is qualified,
                    // while the Name attribute is not.
                    var PKGs = S.Descendants( ns + "MSIPackage" );
                    var MSI = PKGs.SingleOrDefault( p => ( string )p.Attribute( "Name" ) == packageName );

                    if ( MSI != null )
                    {
                        Inform( "Found package in suite file, enabling tracking." );
                        // Adds the Track attribute or overwrites an existing value.
                        MSI.SetAttributeValue( "Track", "true" );

                        Inform( "Saving suite file." );
                        S.Save( pathSuite.ToString() );
                    }
                    else
                    {
                        Inform( "MSIPackage " + packageName + " was not found." );
                    }
                }
            }
            else
            {
                Inform( id + " is not registered." );
            }
        }

        /// <summary>
        /// Writes to the log first and then to the console; it requires Logger to be set.
        /// </summary>
        private static void Inform( string message )
        {
            Logger.Log.Info( message );
            Console.WriteLine( message );
        }
    }
}
