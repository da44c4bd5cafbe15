/*
 * Opens topics from a compiled HTML Help file through the HtmlHelp function of Hhctrl.ocx,
 * choosing a copy localized for the current UI culture. Both ShowHelp overloads call GetHelpFile.
 * GetHelpFile builds a file name by inserting an LCID before the extension of HelpFile and falls
 * back to DEFAULT_LCID when no file exists for the current culture. It returns null when the
 * chosen file is missing, so nothing is shown. Outside a smart-client deployment the file is
 * looked up beside the entry assembly. Otherwise it is kept under the per-user application data
 * folder and downloaded or refreshed from the assembly's download location, and the static
 * _shouldUpdateHelpFile limits repeated update checks.
 */
#region Using directives

using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Help wrapper class for the HTML Help API in Hhctrl.ocx
	/// </summary>
	public class Help
	{
		#region Help IDs

		// Views window
		public const uint HIDD_NEW_VIEW = 147;
		public const uint HIDD_MANAGE_VIEWS = 148;

		// Customize view window
		public const uint HIDD_CUSTOMIZE_VIEW = 151;

		#endregion

		/// <summary>
		/// LCID used when no help file exists for the current UI culture; this fallback is not
		/// checked beforehand, so if its file is missing too GetHelpFile returns null.
		/// </summary>
		private const int DEFAULT_LCID = 1033;

		#region Hhctrl.ocx wrappers

		/// <summary>
		/// With HH_DISPLAY_TOPIC and a dwData of 0 the file's default topic opens; with
		/// HH_HELP_CONTEXT, dwData is a context ID such as the Help IDs above.
		/// </summary>
		[DllImport( "Hhctrl.ocx" )]
		private static extern IntPtr HtmlHelp( IntPtr hwndCaller, string pszFile, uint uCommand, uint dwData );

		// HH_DISPLAY_TOPIC
		private const uint HH_DISPLAY_TOPIC = 0x0000;
		private const uint HH_HELP_CONTEXT = 0x000F;

		#endregion

		/// <summary>
		/// Path of the help file, relative to the application folder or the per-user data folder;
		/// it must be set before any ShowHelp call, because its directory, base name and extension
		/// build every candidate path and Path.Combine throws on a null directory.
		/// </summary>
		private static string _helpFile;

		public static string HelpFile
		{
			get { return _helpFile; }
			set { _helpFile = value; }
		}

		/// <summary>
		/// Shows the "Home" page of the help system.
		/// </summary>
		/// <param name="parent"></param>
		public static void ShowHelp( Control parent )
		{
			string file = GetHelpFile();
			if ( file != null )
				HtmlHelp( IntPtr.Zero, file, HH_DISPLAY_TOPIC, 0 );
		}

		/// <summary>
		/// Shows the help topic corresponding to the given help id.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="id"></param>
		public static void ShowHelp( Control parent, uint id )
		{
			string file = GetHelpFile();
			if ( file != null )
				HtmlHelp( IntPtr.Zero, file, HH_HELP_CONTEXT, id );
		}

		private static string GetHelpFile()
		{
			// The LCID comes from the calling thread's UI culture, so help follows the interface
			// language rather than the formatting culture.
			int currentLcid = Thread.CurrentThread.CurrentUICulture.LCID;

			string currentHelpFile = null;

			if ( ExistsHelpFileForLcid( currentLcid ) )
				currentHelpFile = GetHelpFileForLcid( currentLcid );
			else
				currentHelpFile = GetHelpFileForLcid( DEFAULT_LCID );

			// This check covers the default-LCID branch, whose file was never tested, and a null
			// from a failed smart-client download, for which File.Exists is false.
			if ( !File.Exists( currentHelpFile ) )
				return null;
			return currentHelpFile;
		}

		private static bool ExistsHelpFileForLcid( int lcid )
		{

			// For HelpFile "help\app.chm" and LCID 1031 this gives "app1031.chm"; the directory
			// part of HelpFile is added separately below.
			string helpFileName = Path.GetFileNameWithoutExtension( HelpFile ) + lcid + Path.GetExtension( HelpFile );

			if ( !Util.IsSmartClient )
			{
				string helpFileParentPath = Path.Combine(
				    Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ),
				    Path.GetDirectoryName( HelpFile ) );
				return File.Exists( Path.Combine( helpFileParentPath, helpFileName ) );
			}
			else
			{
				string localHelpFileParent = Path.Combine( Application.LocalUserAppDataPath, Path.GetDirectoryName( HelpFile ) );
				string localHelpFile = Path.Combine( localHelpFileParent, helpFileName );
				// CodeBase is a URL, so it is cut at the last '/' or '\' to get the folder the
				// assembly came from; the help URL is then joined from that folder, HelpFile's
				// directory and the localized name with '/' separators.
				string assemblyUrl = Assembly.GetEntryAssembly().CodeBase;

				int pos = assemblyUrl.LastIndexOfAny( new char[ ] { '\\', '/' } );
				string assemblyDir = assemblyUrl.Substring( 0, pos );
				string helpFileUrl = assemblyDir + "/" + Path.GetDirectoryName( HelpFile ) + "/" + helpFileName;

				WebFileLoader loader = new WebFileLoader();
				bool exists;
				try
				{
					// A local copy counts as present without any network access; otherwise the
					// loader is asked about the server copy, and any exception is read as "no file
					// for this LCID", which makes GetHelpFile try the default LCID.
					exists = File.Exists( localHelpFile ) || loader.CheckForFileUpdate( helpFileUrl, localHelpFile );
				}
				catch ( Exception )
				{
					// If update fails, there is no help file available
					exists = false;
				}
				return exists;
			}
		}

		private static string GetHelpFileForLcid( int lcid )
		{
			string helpFileName = Path.GetFileNameWithoutExtension( HelpFile ) + lcid + Path.GetExtension( HelpFile );

			if ( !Util.IsSmartClient )
			{
				string helpFileParentPath = Path.Combine(
				    Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ),
				    Path.GetDirectoryName( HelpFile ) );
				return Path.Combine( helpFileParentPath, helpFileName );
			}
			else
			{
				string localHelpFileParent = Path.Combine( Application.LocalUserAppDataPath, Path.GetDirectoryName( HelpFile ) );
				string localHelpFile = Path.Combine( localHelpFileParent, helpFileName );
				string assemblyUrl = Assembly.GetEntryAssembly().CodeBase;

				int pos = assemblyUrl.LastIndexOfAny( new char[ ] { '\\', '/' } );
				string assemblyDir = assemblyUrl.Substring( 0, pos );
				string helpFileUrl = assemblyDir + "/" + Path.GetDirectoryName( HelpFile ) + "/" + helpFileName;

				WebFileLoader loader = new WebFileLoader();

				// Taken before any download so the error message below can tell a failed update
				// apart from a failed first download.
				bool helpFileExists = File.Exists( localHelpFile );
				try
				{
					// && binds tighter than ||, so this downloads when there is no local copy, or
					// when an update check is still due and the loader reports a newer file.
					if ( !File.Exists( localHelpFile ) || _shouldUpdateHelpFile && loader.CheckForFileUpdate( helpFileUrl, localHelpFile ) )
					{
						// If a copy already existed, the flag is cleared now, so a failed update
						// is not retried on later calls; with no prior copy it stays set until the
						// download succeeds.
						_shouldUpdateHelpFile = !File.Exists( localHelpFile );
						// The download target folder must exist; CreateDirectory does nothing when
						// it already does.
						Directory.CreateDirectory( localHelpFileParent );
						try
						{
							DownloadHelpFileProgressAction progressAction = new DownloadHelpFileProgressAction( helpFileUrl, localHelpFile );
							progressAction.StartAction();
						}
						catch ( Exception ex )
						{
							MessageHelper.ShowError( Form.ActiveForm, ex );
							return null;
						}
						_shouldUpdateHelpFile = false;
					}
				}
				catch ( Exception ex )
				{
					// Successfully loading an old version is better than nothing
					MessageHelper.ShowError( Form.ActiveForm, ex, ( helpFileExists ) ?
					                                              ResourceHelper.GetString( "ErrorDownloadingUpdatedHelpFile" ) :
					                                              ResourceHelper.GetString( "ErrorDownloadingHelpFile" ) );
				}
				// Also reached after a failed update check, in which case the older local copy is
				// still returned.
				if ( !File.Exists( localHelpFile ) )
					return null;
				return localHelpFile;
			}
		}

		/// <summary>
		/// Shared by all calls and LCIDs in the process; it starts true so the first lookup asks
		/// the server for a newer copy.
		/// </summary>
		private static bool _shouldUpdateHelpFile = true;

		#region Nested DownloadHelpFileProgressAction class

		/// <summary>
		/// Downloads one help file as a ProgressAction, passing the loader's percentage on through
		/// OnProgress.
		/// </summary>
		private class DownloadHelpFileProgressAction : ProgressAction
		{

			private string _helpFileUrl;
			private string _localHelpFile;

			public DownloadHelpFileProgressAction( string helpFileUrl, string localHelpFile )
			{
				_helpFileUrl = helpFileUrl;
				_localHelpFile = localHelpFile;
			}

			protected override void Run()
			{
				WebFileLoader loader = new WebFileLoader();
				loader.Progress += new WebFileLoader.ProgressEventHandler( WebFileLoader_Progress );
				// Read before the update so the error message matches whether a previous copy was
				// there.
				bool helpFileExists = File.Exists( _localHelpFile );

				try
				{
					loader.UpdateFile( _helpFileUrl, _localHelpFile );
				}
				catch ( Exception ex )
				{
					MessageHelper.ShowError( Form.ActiveForm, ex, ( helpFileExists ) ?
					                                              ResourceHelper.GetString( "ErrorDownloadingUpdatedHelpFile" ) :
					                                              ResourceHelper.GetString( "ErrorDownloadingHelpFile" ) );
				}
			}

			private void WebFileLoader_Progress( int percent )
			{
				OnProgress( percent );
			}
		}

		#endregion
	}
}
