using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Thrown when trying to <see cref="IRemoteServer.Login"/> but no credentials are available for the server.
    /// </summary>
    public class NoCredentialsAvailableException: ProjectApiException
    {
        /// <summary>
        /// The resource key is "NoCredentialsAvailableException_" followed by the ServerType name,
        /// so each ServerType member needs its own message resource. A member with no resource
        /// makes GetString return null, and string.Format then throws ArgumentNullException. The
        /// message template takes the server name as argument {0}.
        /// </summary>
        public NoCredentialsAvailableException(string server, ServerType serverType) :
            base(string.Format(StringResources.ResourceManager.GetString("NoCredentialsAvailableException_" + serverType.ToString()), server))
        {
        }
    }

    /// <summary>
    /// Represents a set of user credentials
    /// </summary>
    /// <remarks>Pass a filled object of this type when calling <see cref="IRemoteServer.Login"/></remarks>
    public sealed class Credential
    {
        private string _username, _password;
        private AuthenticationMode _authenticationMode;
        private bool _allowPersisting, _offline;

        /// <summary>
        /// Returns a new instance on every read, so callers can change the result without affecting
        /// later reads. It is offline, may be persisted, uses Windows mode from the parameterless
        /// constructor, and has a null username and password.
        /// </summary>
        public static Credential DefaultOfflineCredential
        {
            get
            {
                Credential c = new Credential();
                c.Offline = true;
                c.AllowPersisting = true;
                return c;
            }
        }

        /// <summary>
        /// Creates an (empty) credential object that will use Windows authentication <see cref="AuthenticationMode.Windows"/>
        /// </summary>
        public Credential()
        {
            // Windows mode is the default so that an empty credential means the current Windows
            // identity, with no username or password needed. Username and Password stay null.
            _authenticationMode = AuthenticationMode.Windows;
        }

        /// <summary>
        /// Creates a credential object that will use Synergy authentication <see cref="AuthenticationMode.Drarovex"/>
        /// </summary>
        /// <param name="username">Synergy username</param>
        /// <param name="password">Synergy password</param>
        public Credential(string username, string password)
        {
            _username = username;
            _password = password;
            // Giving a username and password always switches to Drarovex mode. Setting
            // AuthenticationMode afterwards can still change it, because the two are not kept in
            // sync.
            _authenticationMode = AuthenticationMode.Drarovex;
        }

        /// <summary>
        /// The username that should be used with this credential
        /// </summary>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// The password that should be used with this credential
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// The authentication mode that will be used with this credential
        /// </summary>
        public AuthenticationMode AuthenticationMode
        {
            get { return _authenticationMode; }
            set { _authenticationMode = value; }
        }

        /// <summary>
        /// Indicates whether it is allowed to persist (store) the credential
        /// </summary>
        public bool AllowPersisting
        {
            get { return _allowPersisting; }
            set { _allowPersisting = value; }
        }

        /// <summary>
        /// indicates whether it is allowed to work offline
        /// </summary>
        public bool Offline
        {
            get { return _offline; }
            set { _offline = value; }
        }
    }

    /// <summary>
    /// Provides methods to GroupBy context on a project file.
    /// </summary>
    public sealed class DefaultCategorizers
    {
        /// <summary>
        /// Get a categorizer string by using the Translation Memory Settings
        /// </summary>
        /// <param name="file">ExecutingTaskFile to categorize</param>
        /// <returns>Categorizer string</returns>
        public static string GroupByTmSettings(IExecutingTaskFile @file)
        {
            // A file with no translatable file has no settings, so null is its category. Every
            // file without a translatable file therefore lands in the same null group. Settings
            // itself is not checked for null.
            if (@file.TranslatableFile == null)
            {
                return null;
            }
            // Files whose TM settings XML strings are equal, compared as exact text, fall into one
            // group. Two XML strings that mean the same thing but differ in whitespace or
            // attribute order form separate groups.
            return @file.TranslatableFile.Settings.TranslationMemorySettingsXml;
        }

        /// <summary>
        /// Get a categorizer string by using the Translation Memory User
        /// </summary>
        /// <param name="file">ExecutingTaskFile to categorize</param>
        /// <returns>Categorizer string</returns>
        public static string GroupByTmUserId(IExecutingTaskFile @file)
        {
            if (@file.TranslatableFile == null)
            {
                return null;
            }
            // Groups by the TM user id string. A null id falls into the same bucket as files with
            // no translatable file.
            return @file.TranslatableFile.TranslationMemoryUserId;
        }

        /// <summary>
        /// Get a categorizer string by using the Terminology Settings
        /// </summary>
        /// <param name="file">ExecutingTaskFile to categorize</param>
        /// <returns>Categorizer string</returns>
        public static string GroupByTermbaseSettings(IExecutingTaskFile @file)
        {
            if (@file.TranslatableFile == null)
            {
                return null;
            }
            // Grouping compares the raw termbase settings XML text, so equivalent but differently
            // formatted XML splits groups.
            return @file.TranslatableFile.Settings.TermbaseSettingsXml;
        }

        /// <summary>
        /// Get a categorize string by using the Context Tm Settings
        /// </summary>
        /// <param name="file">ExecutingTaskFile to categorize</param>
        /// <returns>Categorizer string</returns>
        public static string GroupByContextTmSettings(IExecutingTaskFile @file)
        {
            if (@file.TranslatableFile == null)
            {
                return null;
            }
            // Grouping compares the raw context TM settings XML text.
            return @file.TranslatableFile.Settings.ContextTmSettingsXml;
        }

        /// <summary>
        /// Get a categorize string by using the Stagger Settings
        /// </summary>
        /// <param name="file">ExecutingTaskFile to categorize</param>
        /// <returns>Categorizer string</returns>
        public static string GroupBySTaggerSettings(IExecutingTaskFile @file)
        {
            if (@file.TranslatableFile == null)
            {
                return null;
            }
            // Grouping compares the raw Stagger settings XML text.
            return @file.TranslatableFile.Settings.StaggerSettingsXml;
        }

        /// <summary>
        /// Get a categorize string by using the User Defined Settings
        /// </summary>
        /// <param name="file">ExecutingTaskFile to categorize</param>
        /// <returns>Categorizer string</returns>
        public static string GroupByUserDefinedSettings(IExecutingTaskFile @file)
        {
            if (@file.TranslatableFile == null)
            {
                return null;
            }
            // Passing null as the name asks the settings group for its user defined settings
            // without picking one by name. What that returns depends on the ISettingsGroup
            // implementation.
            return @file.TranslatableFile.Settings.GetUserDefinedSettingsXml(null);
        }

        /// <summary>
        /// Get a categorizer string by using the  Settings
        /// </summary>
        /// <param name="file">ExecutingTaskFile to categorize</param>
        /// <returns>Categorizer string</returns>
        public static string GroupBySettingsGroup(IExecutingTaskFile @file)
        {
            if (@file.TranslatableFile == null)
            {
                return null;
            }
            // Groups by the whole settings group XML, so files share a group only when every
            // setting serializes to the same text.
            return @file.TranslatableFile.Settings.ToXml();
        }
    }

    /// <summary>
    /// A value wrapper around Filter that answers capability questions about a file format.
    /// default(FileFilterType) holds Filter.Invalid, the first enum member. Most capability
    /// properties throw on Invalid, so a default instance must not be queried.
    /// </summary>
    public struct FileFilterType
    {
        /// <summary>
        /// Order matters: Invalid must stay first because it is the zero value and the default of
        /// the struct. Adding a member means adding a case to every switch below; otherwise those
        /// switches throw through their default branch.
        /// </summary>
        public enum Filter
        {
            Invalid,
            Unsupported,
            BuiltInWordDoc,
            BuiltInWordRtf,
            BuiltInTaggedRtf,
            BuiltInStaggerFrameMaker,
            BuiltInStaggerInterleaf,
            BuiltInInDesign,
            BuiltInPageMaker,
            BuiltInQuarkXPress,
            BuiltInVentura,
            TagSettingsXml,
            TagSettingsHtml,
            TagSettingsSgml,
            FilterFramework,
            CustomFileType,
            BuiltInItd
        }

        private Filter _filter;

        public FileFilterType(Filter filterType)
        {
            _filter = filterType;
        }

        /// <summary>
        /// Unlike the other flags, this never throws. Invalid, Unsupported, the TagSettings
        /// formats, FilterFramework and CustomFileType all return false.
        /// </summary>
        public bool IsBuiltinFileType
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.BuiltInItd:
                    return true;

                default:
                    return false;
                }
            }
        }

        /// <summary>
        /// Never throws, so it can be checked before the switch-based properties. CustomFileType
        /// has no case in those switches and makes them throw.
        /// </summary>
        public bool IsCustomFileType
        {
            get { return _filter == Filter.CustomFileType; }
        }

        /// <summary>
        /// Equality depends only on the filter value. Boxed comparisons with anything other than a
        /// FileFilterType, including a raw Filter value, return false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is FileFilterType))
            {
                return false;
            }
            FileFilterType t = (FileFilterType) obj;

            return (t._filter == this._filter);
        }

        public override int GetHashCode()
        {
            // Matches Equals, so equal filter types hash the same and work as dictionary keys.
            return _filter.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the enum member name, for example "BuiltInWordDoc", and never throws, even
            // for Invalid.
            return _filter.ToString();
        }

        public Filter FilterType
        {
            get { return _filter; }
        }

        /// <summary>
        /// CustomFileType has no case here, so it throws like Invalid does. Callers must resolve a
        /// custom type to its TreatAsFileType first, or check IsCustomFileType before calling.
        /// </summary>
        public bool IsSupported
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                case Filter.FilterFramework:
                case Filter.BuiltInItd:
                    return true;

                // Unsupported is the only member that answers false. It is an expected, valid
                // state, while Invalid is treated as a programming error.
                case Filter.Unsupported:
                    return false;

                case Filter.Invalid:
                default:
                    // Reaching this branch means the value is Invalid, CustomFileType, or an
                    // out-of-range cast, none of which a caller should ask about. The message
                    // includes the numeric or named value to help diagnosis.
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        /// <summary>
        /// True for formats processed through TTX. The Word formats and BuiltInItd are false even
        /// though they are built in. CustomFileType throws.
        /// </summary>
        public bool IsTtxFormat
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInItd:
                    return false;

                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                    return false;

                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                case Filter.FilterFramework:
                    return true;

                case Filter.Unsupported:
                    return false;

                case Filter.Invalid:
                default:
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        /// <summary>
        /// Only the two Word formats count as RTF. BuiltInTaggedRtf answers false here despite its
        /// name. CustomFileType throws.
        /// </summary>
        public bool IsRtfFormat
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                    return true;

                case Filter.Unsupported:
                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                case Filter.FilterFramework:
                case Filter.BuiltInItd:
                    return false;

                case Filter.Invalid:
                default:
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        /// <summary>
        /// True for TaggedRtf, the desktop publishing formats, the TagSettings formats and
        /// FilterFramework. Word, Stagger and Itd formats need no Xconvert. CustomFileType throws.
        /// </summary>
        public bool RequiresXconvert
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                case Filter.BuiltInItd:
                    return false;

                case Filter.BuiltInTaggedRtf:
                    return true;

                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                    return false;

                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                case Filter.FilterFramework:
                    return true;

                case Filter.Unsupported:
                    return false;

                case Filter.Invalid:
                default:
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        /// <summary>
        /// Only the two Stagger formats need Stagger. CustomFileType throws.
        /// </summary>
        public bool RequiresStagger
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInItd:
                    return false;

                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                    return true;

                case Filter.Unsupported:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                case Filter.FilterFramework:
                    return false;

                case Filter.Invalid:
                default:
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        /// <summary>
        /// Only FilterFramework needs a filter definition file, matching
        /// IFileTypeInformation.FilterDefinition being required for it. CustomFileType throws.
        /// </summary>
        public bool RequiresFilterDefinition
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                case Filter.BuiltInItd:
                    return false;

                case Filter.FilterFramework:
                    return true;

                case Filter.Unsupported:
                    return false;

                case Filter.Invalid:
                default:
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        /// <summary>
        /// Only BuiltInWordDoc needs MS Word here; BuiltInWordRtf answers false. CustomFileType
        /// throws.
        /// </summary>
        public bool RequiresMsWord
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                    return true;

                case Filter.Unsupported:
                case Filter.BuiltInWordRtf:
                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                case Filter.FilterFramework:
                case Filter.BuiltInItd:
                    return false;

                case Filter.Invalid:
                default:
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        /// <summary>
        /// True exactly for the three TagSettings formats, matching
        /// IFileTypeInformation.TagSettings being non-null only for XML, SGML and HTML.
        /// CustomFileType throws.
        /// </summary>
        public bool RequiresTagSettings
        {
            get
            {
                switch (_filter)
                {
                case Filter.BuiltInWordDoc:
                case Filter.BuiltInWordRtf:
                case Filter.BuiltInTaggedRtf:
                case Filter.BuiltInStaggerFrameMaker:
                case Filter.BuiltInStaggerInterleaf:
                case Filter.BuiltInInDesign:
                case Filter.BuiltInPageMaker:
                case Filter.BuiltInQuarkXPress:
                case Filter.BuiltInVentura:
                case Filter.BuiltInItd:
                    return false;

                case Filter.TagSettingsXml:
                case Filter.TagSettingsHtml:
                case Filter.TagSettingsSgml:
                    return true;

                case Filter.Unsupported:
                case Filter.FilterFramework:
                    return false;

                case Filter.Invalid:
                default:
                    throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }
    }

    /// <summary>
    /// This exception is thrown when the the user cancels a logon attempt where valid credentials are required to proceed.
    /// </summary>
    [Serializable]
    public class LogonCanceledException : ProjectApiException
    {
        /// <summary>
        /// Takes its text from a localized resource, so the message follows the current UI culture.
        /// </summary>
        public LogonCanceledException()
            : this(StringResources.LogonCanceledException_DefaultMessage)
        {
        }

        public LogonCanceledException(String message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The file status already exists
    /// </summary>
    public class FileStatusAlreadyExistsException: ProjectApiException
    {
        public FileStatusAlreadyExistsException(string message, Exception toWrap): base(message, toWrap) { }
        public FileStatusAlreadyExistsException(string message): base(message) { }
    }

    /// <summary>
    /// Thrown when a connection to a server can't be made
    /// </summary>
    public class ServerConnectionException: ProjectApiException
    {
        private IRemoteServer _server;

        /// <summary>
        /// Keeps the server that failed so handlers can retry it or reset its credentials. The
        /// server may be null if the caller passes null.
        /// </summary>
        public ServerConnectionException(IRemoteServer server, string message, Exception toWrap): base(message, toWrap)
        {
            _server = server;
        }

        public ServerConnectionException(IRemoteServer server, string message): base(message)
        {
            _server = server;
        }

        /// <summary>
        /// The server on which the exception occurred.
        /// </summary>
        public IRemoteServer Server { get { return _server; } }
    }
    /// <summary>
    /// Delegate that returns a categorizer string for an executing task file.
    /// </summary>
    /// <param name="file">The executing task file to categorize.</param>
    /// <returns>Categorizer string.</returns>
    public delegate string Categorizer(IExecutingTaskFile file);

    /// <summary>
    /// Enumeration that describes the Authentication Mode to use while authenticating against Synergy Server
    /// </summary>
    public enum AuthenticationMode
    {
        /// <summary>
        /// Uses Synergy-supplied authentication
        /// </summary>
        Drarovex = 0,

        /// <summary>
        /// Uses Windows-based authentication
        /// </summary>
        Windows = 1,
    }

    /// <summary>
    /// An enumeration of all the custom field value data types
    /// </summary>
    public enum CustomFieldDataType
    {
        /// <summary>
        /// Represents an unknown data type. Internal use only.
        /// </summary>
        Invalid,

        /// <summary>
        /// Defines a Text custom-field type
        /// </summary>
        Text,

        /// <summary>
        /// Defines a Number custom-field type
        /// </summary>
        Number,

        /// <summary>
        /// Defined a Picklist custom-field type
        /// </summary>
        PickList,

        /// <summary>
        /// Defines a DateTime... custom-field type
        /// </summary>
        DateTime,

        /// <summary>
        /// Defines a Date (only) custom-field type
        /// </summary>
        Date,
    }

    /// <summary>
    /// Represents an attribute field
    /// </summary>
    public interface IAttributeField
    {
        /// <summary>
        /// The attribute field name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The attribute field value
        /// </summary>
        string[] Values { get; }
    }

    /// <summary>
    /// An interface for automatic tasks.
    /// </summary>
    public interface IAutomaticTaskImplementation
    {
        /// <summary>
        /// Execute the task
        /// </summary>
        void Execute(IExecutingAutomaticTask task);

        /// <summary>
        /// Cancel the task
        /// </summary>
        void Cancel(bool doRollback);
    }

    public interface IConnectionOptions
    {
        /// <summary>
        /// Indicates whether or not to use a proxy server to connect to Synergy Server.
        /// </summary>
        bool UseProxyServer { get; set; }

        /// <summary>
        /// Gets and sets the name of the proxy server to use while <see cref="UseProxyServer"/> is enabled
        /// </summary>
        string ProxyServerAddress { get; set; }

        /// <summary>
        /// Gets and sets the port number of the proxy server to use while <see cref="UseProxyServer"/> is enabled
        /// </summary>
        int ProxyServerPort { get; set; }
    }

    /// <summary>
    /// This interface defines behaviors specific to providing user login credentials for logging in to servers.
    /// </summary>
    public interface ICredentialProvider
    {
        /// <summary>
        /// Provides the user login credentials for a remote server.
        /// </summary>
        /// <param name="server">The server to get the user login credentials for.</param>
        /// <returns>The user credentials for the specified server.</returns>
        Credential GetCredential(IRemoteServer server);

        /// <summary>
        /// Provides the user login credentials for a local or remote translation memory server.
        /// </summary>
        /// <param name="server">The translation memory server to get the user login credentials for.</param>
        /// <returns>The user credentials for the specified server.</returns>
        Credential GetCredential(ITranslationMemoryServer server);

        /// <summary>
        /// Provides the user login credentials for a local or remote termbase server.
        /// </summary>
        /// <param name="server">The termbase server to  get the user login credentials for.</param>
        /// <returns>The user credentials for the specified server.</returns>
        Credential GetCredential(ITermbaseServer server);

        /// <summary>
        /// Stores the user credentials for a remote termbase server (has no effect if setting
        /// it is not required).
        /// </summary>
        /// <param name="server">The termbase server to store the credentials for.</param>
        /// <param name="credentials">The user credentials.</param>
        void SetCredential(ITermbaseServer server, Credential credentials);

        /// <summary>
        /// Resets the user credentials for a remote server.
        /// </summary>
        /// <param name="server">The server to reset the user credentials for.</param>
        /// <remarks>Will be called if the user credentials are detected to be incorrect,
        /// so that the user gets prompted to enter the correct credentials.</remarks>
        void ResetCredential(IRemoteServer server);

        /// <summary>
        /// Resets the user credentials for a remote server.
        /// </summary>
        /// <param name="server">The server to reset the user credentials for.</param>
        /// <remarks>Will be called if the user credentials are detected to be incorrect,
        /// so that the user gets prompted to enter the correct credentials.</remarks>
        void ResetCredential(ITranslationMemoryServer server);

        /// <summary>
        /// Resets the user credentials for a remote server.
        /// </summary>
        /// <param name="server">The server to reset the user credentials for.</param>
        /// <remarks>Will be called if the user credentials are detected to be incorrect,
        /// so that the user gets prompted to enter the correct credentials.</remarks>
        void ResetCredential(ITermbaseServer server);

        /// <summary>
        /// Provides the user's Translation Memory User ID.
        /// </summary>
        /// <returns>The Translation Memory User ID.</returns>
        string GetTranslationMemoryUserId();

        /// <summary>
        /// Provides the password for a local Translation Memory.
        /// </summary>
        /// <param name="tmFilePath">The path to the *.sdltm translation memory file.</param>
        /// <returns>The password, or null if not required (or not available).</returns>
        string GetLocalTranslationMemoryPassword(string tmFilePath);

        /// <summary>
        /// Provides the cached password for a local Translation Memory.
        /// </summary>
        /// <param name="tmFilePath">The path to the *.sdltm translation memory file.</param>
        string GetCachedLocalTranslationMemoryPassword(string tmFilePath);

        /// <summary>
        /// Sets a cached password for a local Translation Memory.
        /// </summary>
        /// <param name="tmFilePath">The path to the *.sdltm translation memory file.</param>
        /// <param name="password">The password</param>
        /// <param name="rememberPassword">Indicates whether the password should be remembered.</param>
        void SetCachedLocalTranslationMemoryPassword(string tmFilePath, string password, bool rememberPassword);

        /// <summary>
        /// Resets the password for a local Translation Memory.
        /// </summary>
        /// <param name="tmFilePath">Name of the *.sdltm translation memory.</param>
        /// <remarks>Will be called if the password is detected to be incorrect,
        /// so that the user gets prompted to enter the correct password.</remarks>
        void ResetLocalTranslationMemoryPassword(string tmFilePath);
    }

    /// <summary>
    /// Represents a custom field, whose definition is specified by its Definition property.
    /// </summary>
    /// <remarks>
    /// <para>Behaves differently depending on the value of <see cref="IsUndefined"/>:</para>
    /// <para>if <see cref="IsUndefined"/> is false, it also contain one of the following values: <see cref="TextValue"/>,
    /// <see cref="NumberValue"/>, <see cref="DateTimeValue"/> or <see cref="PickListValue"/>, depending on
    /// the value of <see cref="Definition"/>'s <see cref="ICustomFieldDefinition.DataType"/>.</para>
    /// <para>if <see cref="IsUndefined"/> is true, any attempts to read any of these values cause an exception.</para>
    /// </remarks>
    public interface ICustomField
    {
        /// <summary>
        /// The project to which this custom field belongs if <see cref="Project"/> is not null.
        /// </summary>
        /// <remarks>Project template custom fields must have Project set to null.</remarks>
        IProject Project { get; }

        /// <summary>
        /// The project template to which this custom field belongs if <see cref="ProjectTemplate"/>
        /// is not null.
        /// </summary>
        /// <remarks>Project custom fields must have ProjectTemplate set to null.</remarks>
        IProjectTemplate ProjectTemplate { get; }

        /// <summary>
        /// The custom field definition to which this custom field value applies.
        /// </summary>
        ICustomFieldDefinition Definition { get; }

        /// <summary>
        /// Indicates whether the custom field value has not been defined.
        /// </summary>
        bool IsUndefined { get; }

        /// <summary>
        /// Provides this custom field's value, expressed as type string.
        /// If the custom field is not undefined, it must have a non-empty value that can be converted
        /// to a value of type string.
        /// </summary>
        /// <remarks>Throws an exception if the custom field value is not of type string, or if the
        /// custom field not defined (<see cref="IsUndefined"/>).</remarks>
        string TextValue { get; set; }

        /// <summary>
        /// Provides this custom field's value, expressed as type integer.
        /// If the custom field is not undefined, it must have a non-empty value that can be converted
        /// to a value of type int.
        /// </summary>
        /// <remarks>Throws an exception if the custom field value is not of type string, or if the
        /// custom field not defined (<see cref="IsUndefined"/>).</remarks>
        int NumberValue { get; set; }

        /// <summary>
        /// Provides this custom field's value, expressed as type DateTime.
        /// If the custom field is not undefined, it must have a non-empty value that can be converted
        /// to a value of type DateTime.
        /// </summary>
        /// <remarks>Throws an exception if the custom field value is not of type DateTime, or if the
        /// custom field not defined (<see cref="IsUndefined"/>).</remarks>
        DateTime DateTimeValue { get; set; }

        /// <summary>
        /// Provides this custom field's value, expressed as type string.
        /// If the custom field is not undefined, it must have a non-empty value that is contained in the list
        /// of permitted values specified by this custom field definition's <see cref="ICustomFieldDefinition.PickListValues"/>.
        /// </summary>
        /// <remarks>Throws an exception if the custom field value is not of type PickList, or if the
        /// custom field not defined (<see cref="IsUndefined"/>).</remarks>
        string PickListValue { get; set; }

        /// <summary>
        /// Sets the custom field value from a textual representation. The length and content format of
        /// the textual value depends on the custom field definition's data type.
        /// DateTime values have the format: "yyyy-MM-dd HH:mm:ss.fff".
        /// Date values have the format: "yyyy-MM-dd".
        /// </summary>
        void SetFromString(string valueAsText);
    }

    /// <summary>
    /// This interface represents a custom field definition (no value). Custom fields may be used on
    /// projects and project templates.
    /// <seealso cref="IProjectTemplate.CustomFields"/>
    /// <seealso cref="IProject.CustomFields"/>
    /// </summary>
    public interface ICustomFieldDefinition
    {
        /// <summary>
        /// The Synergy server to which the custom field belongs.
        /// </summary>
        IServer Server { get; }

        /// <summary>
        /// The custom field name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The custom field data type.
        /// </summary>
        CustomFieldDataType DataType { get; }

        /// <summary>
        /// If <see cref="DataType"/> is <see cref="CustomFieldDataType.PickList"/>, this property indicates
        /// the list of possible values for the pick list, else returns <b>null</b>.
        /// </summary>
        string[] PickListValues { get; }
    }

    /// <summary>
    /// Represents a custom file type.
    /// </summary>
    public interface ICustomFileTypeDefinition
    {
        /// <summary>
        /// Indicates whether a file using this file type requires localization or not. For unclassified
        /// custom file types, save the default value.
        ///   Unknown     -- file can't be classified as Translatable, Localizable or Reference
        /// </summary>
        Localizability Localizability { get; }

        /// <summary>
        /// The file type that corresponds to the internal format of the custom file type.
        /// If this is null then the internal format is not previewable.
        /// </summary>
        IFileTypeInformation TreatAsFileType { get; }
    }

    /// <summary>
    /// Defines a file status. The file status is a child object of the
    /// <see cref="IServer"/> object.
    /// </summary>
    public interface IFileStatus
    {
        /// <summary>
        /// The server to which this file status is signed.
        /// </summary>
        /// <remarks><para>This property is only returned; it cannot be changed after
        /// the file type instance has been created (is read-only).</para></remarks>
        IServer Server { get; }

        /// <summary>
        /// The GUID which uniquely identifies this file type.
        /// </summary>
        /// <remarks>A custom file type doesn't have a GUID.</remarks>
        Guid Guid { get; }

        /// <summary>
        /// The file status name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The ordinal for the file in a list of file types. Can be used as sorting
        /// criteria when and if reports are generated for files.
        /// </summary>
        int Ordinal { get; set; }

        /// <summary>
        /// Identifies if the file status is translated or not.
        /// </summary>
        bool IsBilingual { get; set; }

        /// <summary>
        /// Identifies if the file status is reviewed or not.
        /// </summary>
        bool IsReviewed { get; set; }

        /// <summary>
        /// Identifies if the file status is automatic or not.
        /// True if the status is automatically set by the automatic mechanism given in Studio API.
        /// False if set manually by the user.
        /// </summary>
        bool IsAutomatic { get; set; }

        /// <summary>
        /// Free text description field.
        /// </summary>
        string Description { get; set; }
    }

    /// <summary>
    /// A file type instance defines:
    /// 1. how an editor-format file (for instance *.doc) is converted to TTX format, and
    /// 2. what settings are required for this conversion to be valid.
    /// These definitions are stored with the built-in or custom file format.
    /// 
    /// Note that some built-in file formats are always included in a source package
    /// (which is a Synergy construct, and may not be supported on other TM Editor
    /// platforms).
    /// Other built-in file formats are known by the Synergy server and need to be
    /// deployed with the TM Editor application.
    /// In the end it is the responsibility of the TM Editor to know whether it is
    /// able to import a given file all by itself or whether it should depend on a
    /// Synergy server to do so.
    /// </summary>
    public interface IFileTypeInformation
    {
        Guid Guid
        {
            get;
        }

        string FilterName
        {
            get;
        }

        string FileTypeName
        {
            get;
        }

        string FileExtensions
        {
            get;
        }

        /// <summary>
        /// Returns the tag break settings file associated with this file type.
        /// Required only for XML, SGML and HTML file types (and custom file types that
        /// are classified as one of these three types).
        /// Null otherwise.
        /// </summary>
        ITagSettingsFile TagSettings
        {
            get;
        }

        /// <summary>
        /// MsWord file type only. Specifies which file defines the Word conversion instructions.
        /// Null for all other direct-convert formats (WordRtf).
        /// Null for RTF formats (TaggedRtf).
        /// Required for FilterFramework.
        /// </summary>
        IFilterDefinitionFile FilterDefinition
        {
            get;
        }

        /// <summary>
        /// The type of filter used to convert this file type, or how to classify
        /// this file type from one out of the following alternatives.
        /// 
        /// Invalid.
        /// 
        /// Unsupported. Indicates a file type that cannot be converted to TTX and processed:
        ///   1. In the Callisto platform
        /// or
        ///   2. With the settings that are back-compatible with the *Api17 assemblies
        /// 
        /// BuiltInFilters:
        ///   WordDoc: Requires and uses MS Word for conversion. Produces
        ///            direct conversion from .doc to .ttx.
        ///   WordRtf: Requires MS Word to convert to .rtf. The .rtf-.ttx conversion can be
        ///            done by a SDX that is built-in to the Callisto platform.
        ///   TaggedRtf: Requires a user-supplied non-Tag break filter definition
        ///              file (a default tag break filter definition file can
        ///              be loaded by the client, but this format is associated
        ///              with tag break tagging methods and should not show one
        ///              in a configuration screen.
        ///   StaggerFrameMaker: Direct binary-to-ttx conversion associated with
        ///                      Stagger technology use.
        ///   StaggerInterleaf: Direct binary-to-ttx conversion associated with
        ///                     Stagger technology use.
        ///   InDesign: Requires FrameMaker (as bridge) for direct-conversion to
        ///             .ttx, but can optionally use InDesign for .indd-.xtg and
        ///             .xtg-.ttx conversion if user prefers to do so instead.
        ///   PageMaker: Requires FrameMaker (as bridge) for direct-conversion to
        ///              .ttx, but can optionally use PageMaker for .pm-.rtf and
        ///              .rtf-.ttx conversion if user prefers to do so instead.
        ///   QuarkXPress: .rtf-.ttx conversion is performed by a SDX for Callisto.
        ///               Exports to .rtf by means of QxpTrans.
        ///   Ventura: .rtf-.ttx conversion is performed by a SDX for Callisto.
        ///            Exports to .rtf by means of Ventura/Conversion SDX.
        /// 
        /// CustomFileType: This file type depends on one of the above built-in filters
        /// to perform the conversion after which it is regarded as one of the built-
        /// in file types with some relaxations.
        /// In this case the value of method CustomFileTypeDefinition.TreatAsFileType
        /// must be consulted to determine the built-in behavior of the file.
        /// Even if that value is null the original value of Filter may still be
        /// consulted to determine whether the file is convertible to TTX automatically.
        /// 
        /// For a standard Studio application server installation, only the following
        /// file types are guaranteed to always work (without any additional installations
        /// or configuration):
        /// 
        /// MS Word 2000, 2002, 2003, 2004
        /// MS Publisher 2000, 2002, and 2003
        /// FrameMaker (version 6 or higher)
        /// 
        /// All other file types are optional. This means that the server may choose
        /// whether it wants to enable these file types or not. As a result, it is
        /// vital to still rely on <see cref="FileFilterType.IsSupported"/> (as
        /// usual) at runtime (in order to maintain maximum flexibility of use).
        /// </summary>
        FileFilterType FilterType
        {
            get;
        }

        /// <summary>
        /// The custom file type definition, if this file type is indeed a custom file type.
        /// Returns null otherwise.
        /// </summary>
        ICustomFileTypeDefinition CustomFileTypeDefinition
        {
            get;
        }
    }

    /// <summary>
    /// A file type can have a file that defines how the physical file is converted to TTX
    /// format. This filter definition instructs MS Word how to perform this task, and the
    /// format of the definition file depends on the technology used by MS Word.
    /// Note that the contents of this file can be different for each target language.
    /// </summary>
    public interface IFilterDefinitionFile
    {
        /// <summary>
        /// Contains the actual file name (or Windows short file name if long file names are
        /// not permitted by the active code page).
        /// </summary>
        string FileName
        {
            get;
        }

        /// <summary>
        /// Contains the locally cached file.
        /// This file may either be downloaded from a remote server or previously acquired by
        /// a client application.
        /// This value is only applicable for remote servers and is null in all other cases.
        /// You should not depend on the result being a caused by the file already being downloaded.
        /// In fact, you may have to force a new download in order to make sure you get the
        /// latest version of the file.
        /// The iSession software does not provide any guarantees regarding automatic updating
        /// of the cache.
        /// </summary>
        string LocalFilePath
        {
            get;
        }

        /// <summary>
        /// Downloads the filter definition file to a local root folder and returns a complete local
        /// path to the file.
        /// </summary>
        /// <param name="rootFolder">The root folder to use in the downloading.</param>
        /// <returns>The file download path.</returns>
        string Download(string rootFolder);

        /// <summary>
        /// Priority used when importing tagged rtf template, settings and filters.
        /// As a result, it is vital to rely on Priority (as usual) during import operation in order 
        /// to maintain maximum flexibility of use
        /// </summary>
        int Priority
        {
            get;
        }
    }

    /// <summary>
    /// Represents a preview report of a project package.
    /// </summary>
    public interface IPackagePreviewInfo : IDisposable
    {
        /// <summary>
        /// The path to the package file being previewed.
        /// </summary>
        string PackageFilePath { get; }

        /// <summary>
        /// Returns the type of project package (Create, Update or Return).
        /// </summary>
        PackageType Type { get; }

        /// <summary>
        /// Indicates whether the package is valid. If the package is invalid, then no further preview
        /// information is provided.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Indicates whether or not this instance has been disposed.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Returns the preview report as an XML stream.
        /// </summary>
        /// <returns>The preview report as an XML stream.</returns>
        Stream GetPreviewReportStream();

        /// <summary>
        /// Saves the preview report as a <c>*.report.xml</c> file in the location specified as argument.
        /// </summary>
        /// <param name="targetFilePath">The location where to save the preview report.</param>
        void SavePreviewReport(string targetFilePath);

        /// <summary>
        /// Extracts the file readily available in the package, into the specified target folder.
        /// </summary>
        /// <param name="packageFileGuid">The Guid of the package file to extract.</param>
        /// <param name="targetFolder">The target folder into which to extract the file.</param>
        /// <returns>The path to the extracted file, or null if no file was extracted.</returns>
        string ExtractPackageFile(Guid packageFileGuid, string targetFolder);
    }

    /// <summary>
    /// This interface represents a physical file that has been added to a <see cref="ITranslationMemory"/>. Defines operations that can
    /// work on both a local physical TM and a server TM mapped to another language.
    /// </summary>
    public interface IPhysicalTranslationMemory
    {
        /// <summary>
        /// Indicates whether or not the physical file is a Server Translation Memory or a
        /// local Translation Memory.
        /// </summary>
        bool IsServerTranslationMemory { get; }

        /// <summary>
        /// If <see cref="IsServerTranslationMemory"/> is true, this property returns
        /// the target Server Translation Memory to which this physical file was mapped to.
        /// If <see cref="IsServerTranslationMemory"/> is false, this property returns
        /// the Translation Memory server to which this physical file belongs.
        /// </summary>
        ITranslationMemoryServer TranslationMemoryServer { get; }

        /// <summary>
        /// The Translation Memory to which this physical file belongs.
        /// </summary>
        ITranslationMemory TranslationMemory { get; }

        /// <summary>
        /// This property indicates the source language of the Translation Memory.
        /// </summary>
        Language SourceLanguage { get; }

        /// <summary>
        /// This property indicates the target language of the Translation Memory.
        /// </summary>
        Language TargetLanguage { get; }

        /// <summary>
        /// Gets the default User ID to use for the physical file.
        /// </summary>
        string DefaultUserId { get; }

        /// <summary>
        /// This property returns the display name of the Translation Memory.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Indicates the display location of the physical file.
        /// </summary>
        string DisplayLocation { get; }

        /// <summary>
        /// This property returns the full name of a Translation Memory.
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// Returns the default connection Uri for the physical Translation Memory.
        /// </summary>
        /// <returns>The default Uri for a physical Translation Memory</returns>
        Uri GetDefaultConnectionUri();

        /// <summary>
        /// May be empty or null depending on whether the physical TM is local or on a server.
        /// </summary>
        string DatabaseServerName { get; }
        string LocalPath { get; }
        string Container { get; }

        /// <summary>
        /// An array of available attribute fields with both names and potential values.
        /// </summary>
        IAttributeField[] Attributes { get; }

        /// <summary>
        /// An array of available text field names.
        /// </summary>
        string[] TextFields { get; }
    }

    /// <summary>
    /// Provides the set of possible events for project packages being imported which already
    /// exist locally as existing projects.
    /// </summary>
    public interface IProjectPackageImportEvents
    {
        /// <summary>
        /// Requests the location of the local data folder for a new remote server.
        /// </summary>
        /// <param name="projectPackageImport">The project package import being executed.</param>
        /// <param name="displayName">The display name of the remote server.</param>
        /// <param name="server">The remote server.</param>
        /// <param name="port">The port number of the remote server.</param>
        /// <param name="useSecureConnection">Indicates whether a secure connection to the remote server is required.</param>
        /// <returns>The path of the requested local data folder.</returns>
        string GetLocalDataFolderForNewRemoteServer(IProjectPackageImport projectPackageImport, string displayName, string server, int port, bool useSecureConnection);

        /// <summary>
        /// Requests the location of the local data folder for a new project on a remote server.
        /// </summary>
        /// <param name="projectPackageImport">The project package import being executed.</param>
        /// <param name="server">The remote server of the project.</param>
        /// <param name="projectName">The name of the imported project.</param>
        /// <returns>The path of the requested local data folder.</returns>
        string GetLocalDataFolderForNewProject(IProjectPackageImport projectPackageImport, IServer server, string projectName);

        /// <summary>
        /// Processes the target language file to import and decides if it should remain locked or overwritten with the incoming file.
        /// </summary>
        /// <param name="projectPackageImport">The project package import being executed.</param>
        /// <param name="project">The existing project.</param>
        /// <param name="localizableTargetFile">The local target file to import.</param>
        /// <returns>The decided result on what to do with local target language file at import.</returns>
        OverwriteFileEventResult ShouldOverwriteTargetLanguageFile(IProjectPackageImport projectPackageImport, IProject project, ILocalizableFile localizableTargetFile);

        /// <summary>
        /// Processes the auxiliary file to import and decides if it should remain locked or overwritten with the incoming file.
        /// </summary>
        /// <param name="projectPackageImport">The project package import being executed.</param>
        /// <param name="project">The existing project.</param>
        /// <param name="translatableTargetFile">The local translatable target language file of the auxiliary file to import.</param>
        /// <param name="auxiliaryFile">The local auxiliary file to import.</param>
        /// <returns>The decided result on what to do with local auxiliary file at import.</returns>
        OverwriteFileEventResult ShouldOverwriteAuxiliaryFile(IProjectPackageImport projectPackageImport, IProject project, ITranslatableFile translatableTargetFile, IAuxiliaryFile auxiliaryFile);

        /// <summary>
        /// Requests if the project package should be completely imported a second time.
        /// </summary>
        /// <param name="projectPackageImport">The project package import being executed.</param>
        /// <returns>True if the project package should be imported a second time, false if the project
        /// package should be completely rolled back.</returns>
        bool ShouldImportPackageAgain(IProjectPackageImport projectPackageImport);
    }

    /// <summary>
    /// Represents a project team member.
    /// </summary>
    /// <remarks><para>A user may be on the project team directly or on a project template that has been
    /// used to create the project.</para></remarks>
    public interface IProjectTeamMember
    {
        /// <summary>
        /// The containing project if it is not null.
        /// </summary>
        IProject Project { get; }

        /// <summary>
        /// The containing project template if it is not null.
        /// </summary>
        IProjectTemplate ProjectTemplate { get; }

        /// <summary>
        /// The user which is member of the project team.
        /// </summary>
        IUser User { get; }

        /// <summary>
        /// The list of roles the user has in the project team.
        /// </summary>
        IProjectTeamMemberRole[] Roles { get; }
    }

    /// <summary>
    /// Represents a project team member role.
    /// </summary>
    public interface IProjectTeamMemberRole
    {
        /// <summary>
        /// The project team member which has this role.
        /// </summary>
        IProjectTeamMember ProjectTeamMember { get; }

        /// <summary>
        /// The language in which the project team member has this role.
        /// </summary>
        Language Language { get; }

        /// <summary>
        /// The role that the project team member has.
        /// </summary>
        string Role { get; }
    }

    /// <summary>
    /// Represents a remote server.
    /// </summary>
    public interface IRemoteServer : IServer
    {
        /// <summary>
        /// The connection profiles of the remote server.
        /// </summary>
        IServerConnectionProfile[] ServerConnectionProfiles { get; }

        /// <summary>
        /// The default server connection profile.
        /// </summary>
        IServerConnectionProfile DefaultServerConnectionProfile { get; set; }

        /// <summary>
        /// Adds a new server connection profile to this remote server.
        /// </summary>
        /// <param name="name">The connection profile name.</param>
        /// <param name="server">The name of the server.</param>
        /// <param name="port">The port number for the connection.</param>
        /// <param name="useSecureConnection">Indicates whether a secure connection is required.</param>
        /// <returns>The new server connection profile.</returns>
        IServerConnectionProfile AddServerConnectionProfile(string name, string server, int port, bool useSecureConnection);

        /// <summary>
        /// Removes the specified server connection profile from the remote server.
        /// </summary>
        /// <param name="profile">The profile to remove.</param>
        void RemoveServerConnectionProfile(IServerConnectionProfile profile);

        /// <summary>
        /// Publishes the specified project to the remote server.
        /// </summary>
        /// <param name="project">The project to publish.</param>
        void PublishProject(IProject project);
    }

    /// <summary>
    /// Provides the set of possible events for project packages being imported via Return packages which already
    /// exist locally as existing projects.
    /// </summary>
    public interface IReturnPackageImportEvents
    {
        /// <summary>
        /// Processes the target language file to import and decides if it should remain locked or overwritten with the incoming file.
        /// </summary>
        /// <param name="returnPackageImport">The local Return package import instance being executed.</param>
        /// <param name="project">The local project associated with the target language file being imported.</param>
        /// <param name="localizableTargetFile">The local target language file being imported.</param>
        /// <returns>The decided result if the local target language file is to be overwritten with
        /// the incoming file.</returns>
        OverwriteFileEventResult ShouldOverwriteTargetLanguageFile(IReturnPackageImport returnPackageImport, IProject project, ILocalizableFile localizableTargetFile);

        /// <summary>
        /// Processes the auxiliary file to import and decides if it should remain locked or overwritten with the incoming file.
        /// </summary>
        /// <param name="returnPackageImport">The local Return package import instance being executed.</param>
        /// <param name="project">The local project to which the auxiliary file belongs.</param>
        /// <param name="translatableTargetFile">The local translatable target language file of the auxiliary file being imported.</param>
        /// <param name="auxiliaryFile">The auxiliary file being imported.</param>
        /// <returns>The decided result if the auxiliary file is to overwritten with the incoming file.</returns>
        OverwriteFileEventResult ShouldOverwriteAuxiliaryFile(IReturnPackageImport returnPackageImport, IProject project, ITranslatableFile translatableTargetFile, IAuxiliaryFile auxiliaryFile);

        /// <summary>
        /// Request if the Return package should be completely imported a second time.
        /// </summary>
        /// <param name="returnPackageImport">The local Return package import instance being executed.</param>
        /// <returns>True if the Return package is to be re-imported, false if the Return package is to be completely rolled back.</returns>
        bool ShouldImportPackageAgain(IReturnPackageImport returnPackageImport);
    }

    /// <summary>
    /// Provides access to a set of run status parameters.
    /// </summary>
    public interface IRunStatus
    {
        /// <summary>
        /// Retrieves the run status parameters.
        /// </summary>
        void GetParameters(out int val1, out int val2, out int val3, out int val4);

        /// <summary>
        /// Updates the run status parameters.
        /// </summary>
        void SetParameters(int val1, int val2, int val3, int val4);
    }

    /// <summary>
    /// Represents a server that holds projects, project templates, users and customers.
    /// </summary>
    public interface IServer
    {
        /// <summary>
        /// The parent application.
        /// </summary>
        IApplication Application { get; }

        /// <summary>
        /// The GUID which uniquely identifies this object within a server.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// The server name (stored locally).
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The server default settings object.
        /// </summary>
        ISettingsGroup DefaultSettings { get; }

        /// <summary>
        /// The user's local data folder for this server (stored locally).
        /// </summary>
        string LocalDataFolder { get; set; }

        /// <summary>
        /// A list of file types known to this server instance.
        /// </summary>
        IFileTypeInformation[] KnownFileTypes { get; }

        /// <summary>
        /// Indicates whether the user is logged-in or not.
        /// </summary>
        bool IsLoggedIn { get; }

        /// <summary>
        /// Indicates whether the user is currently logged-in online or not.
        /// </summary>
        bool IsLoggedInOnline { get; }

        /// <summary>
        /// Logs-in to the server.
        /// </summary>
        /// <param name="credential">The user credentials.</param>
        void Login(Credential credential);

        /// <summary>
        /// Logs-out from the server.
        /// </summary>
        void Logout();

        /// <summary>
        /// Retrieves an user of this server by user ID.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <returns>The user instance or null if no such user found.</returns>
        IUser GetUserById(string userId);

        /// <summary>
        /// Returns a list of all users known to this server instance.
        /// </summary>
        IUser[] Users { get; }

        /// <summary>
        /// Returns the currently logged-in user instance, or null if no user is logged-in.
        /// </summary>
        IUser CurrentUser { get; }

        /// <summary>
        /// Retrieves an user of this server by login name.
        /// </summary>
        /// <param name="loginName">The user login name.</param>
        /// <returns>The user instance or null if no such user found.</returns>
        IUser GetUserByLoginName(string loginName);

        /// <summary>
        /// Lists all freelance users known to this server instance.
        /// </summary>
        IUser[] FreelanceUsers { get; }

        /// <summary>
        /// Retrieves an existing project from the server by project name.
        /// </summary>
        /// <param name="projectName">The project name.</param>
        /// <returns>The project instance or null if no such project exists.</returns>
        IProject GetProject(string projectName);

        /// <summary>
        /// Retrieves an existing project from the server by project GUID.
        /// </summary>
        /// <param name="projectGuid">The project  GUID.</param>
        /// <returns>The project instance or null if no such project exists.</returns>
        IProject GetProject(Guid projectGuid);

        /// <summary>
        /// Returns a list of all projects that can be viewed by this user as a project manager.
        /// </summary>
        IProject[] MyProjects { get; }

        /// <summary>
        /// Returns a list of all projects that are active on this server.
        /// </summary>
        IProject[] ActiveProjects { get; }

        /// <summary>
        /// Returns a list of all projects that are completed on this server.
        /// </summary>
        IProject[] CompletedProjects { get; }

        /// <summary>
        /// Returns a list of all project templates available to the active user.
        /// </summary>
        IProjectTemplate[] ProjectTemplates { get; }

        /// <summary>
        /// Retrieves an existing project template from the server by template name.
        /// </summary>
        /// <param name="projectTemplateName">The project template name.</param>
        /// <returns>The project template instance or null if no such project template exists.</returns>
        IProjectTemplate GetProjectTemplate(string projectTemplateName);

        /// <summary>
        /// Import a new project template from an *.sdltpl file.
        /// </summary>
        /// <param name="projectTemplateFilePath">*.sdltpl file path.</param>
        /// <returns>new project template instance.</returns>
        IProjectTemplate ImportProjectTemplate(string projectTemplateFilePath);

        /// <summary>
        /// Returns a list of custom field definitions on this server.
        /// </summary>
        ICustomFieldDefinition[] CustomFieldDefinitions { get; }

        /// <summary>
        /// Retrieves an existing custom field definition from the server by custom field name. Returns null if not found.
        /// </summary>
        /// <param name="customFieldName">The custom field name.</param>
        /// <returns>The custom field definition instance or null if no custom field definition exists with the specified name.</returns>
        ICustomFieldDefinition GetCustomFieldDefinition(string customFieldName);

        /// <summary>
        /// Create a new project instance from scratch (not modeled after existing template or other project).
        /// </summary>
        /// <param name="projectName">The name of the project.</param>
        /// <param name="sourceLanguage">The project source language.</param>
        /// <param name="targetLanguages">The array of project target languages.</param>
        /// <param name="localDataFolder">The project local data folder.</param>
        IProject CreateNewProject(string projectName, Language sourceLanguage, Language[] targetLanguages, string localDataFolder);

        /// <summary>
        /// Create a new project instance from scratch but modeled after the provided project template.
        /// </summary>
        /// <param name="projectName">The name of the project.</param>
        /// <param name="sourceLanguage">The project source language.</param>
        /// <param name="targetLanguages">The array of project target languages.</param>
        /// <param name="projectTemplate">The project template to model the project after.</param>
        /// <param name="localDataFolder">The project local data folder.</param>
        IProject CreateNewProject(string projectName, Language sourceLanguage, Language[] targetLanguages, IProjectTemplate projectTemplate, string localDataFolder);

        /// <summary>
        /// Create a new project instance from scratch but modeled after the provided reference project.
        /// </summary>
        /// <param name="projectName">The name of the project.</param>
        /// <param name="sourceLanguage">The project source language.</param>
        /// <param name="targetLanguages">The array of project target languages.</param>
        /// <param name="referenceProject">The reference project to model the project after.</param>
        /// <param name="localDataFolder">The project local data folder.</param>
        IProject CreateNewProject(string projectName, Language sourceLanguage, Language[] targetLanguages, IProject referenceProject, string localDataFolder);

        /// <summary>
        /// Import a new project instance.
        /// </summary>
        /// <param name="projectFilePath">*.sdlproj file path.</param>
        IProject ImportProject(string projectFilePath);

        /// <summary>
        /// Returns the default workflow of this server.
        /// </summary>
        IWorkflow DefaultWorkflow { get; }

        /// <summary>
        /// Returns an array of all customers on this Synergy server.
        /// </summary>
        ICustomer[] Customers { get; }

        /// <summary>
        /// Creates a new customer on this Synergy server.
        /// </summary>
        /// <param name="name">The customer name.</param>
        /// <param name="email">The customer email address.</param>
        ICustomer AddCustomer(string name, string email);

        /// <summary>
        /// Removes the specified customer from this Synergy server.
        /// </summary>
        /// <param name="customer">The customer to remove.</param>
        void RemoveCustomer(ICustomer customer);
    }

    /// <summary>
    /// Represents a profile for connecting to a remote server.
    /// </summary>
    public interface IServerConnectionProfile
    {
        /// <summary>
        /// The GUID which uniquely identifies this object within a server and server management database.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// The profile name (stored locally).
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The type of the server for the profile. A profile can only be of one kind.
        /// </summary>
        ServerType Type { get; set; }

        /// <summary>
        /// The server name. Could be in IP address form or can be FQDN.
        /// </summary>
        string Server { get; set; }

        /// <summary>
        /// The port number.
        /// </summary>
        int Port { get; set; }

        /// <summary>
        /// If true a secure communication is required.
        /// </summary>
        bool UseSecureConnection { get; set; }
    }

    /// <summary>
    /// Represents a settings group. This could be a default settings group, a target language setting
    /// group or a file group.
    /// </summary>
    public interface ISettingsGroup
    {
        /// <summary>
        /// The server to which this settings group is connected to.
        /// </summary>
        IServer Server { get; }

        /// <summary>
        /// The project to which this settings group belongs.
        /// </summary>
        IProject Project { get; }

        /// <summary>
        /// The target language of the settings group. This property is null for non target language related settings groups, i.e.
        /// groups defined at project level or above.
        /// </summary>
        Language TargetLanguage { get; }

        /// <summary>
        /// An array of the target language files referenced by this settings group. Only applicable for file groups.
        /// </summary>
        ITranslatableFile[] Files { get; }

        /// <summary>
        /// The file group name. This property is empty for non target language related settings groups, i.e. groups
        /// defined at project level or above.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The scope of the settings group.
        /// </summary>
        SettingsScope Scope { get; }

        /// <summary>
        /// The translation memory settings. May be null.
        /// </summary>
        string TranslationMemorySettingsXml { get; set; }

        /// <summary>
        /// The terminology settings. May be null.
        /// </summary>
        string TermbaseSettingsXml { get; set; }

        /// <summary>
        /// The STagger settings. May be null.
        /// </summary>
        string StaggerSettingsXml { get; set; }

        /// <summary>
        /// The automated translation settings. May be null.
        /// </summary>
        string ContextTmSettingsXml { get; set; }

        /// <summary>
        /// A list of user defined settings. May be null.
        /// </summary>
        string GetUserDefinedSettingsXml(string name);

        /// <summary>
        /// Sets the user defined settings.
        /// </summary>
        /// <param name="xmlNamespaceUri">The XML namespace URI.</param>
        /// <param name="xmlValue">XML settings.</param>
        void SetUserDefinedSettingsXml(string xmlNamespaceUri, string xmlValue);

        /// <summary>
        /// Returns a string that contains the XML representation of the object.
        /// </summary>
        string ToXml();

        /// <summary>
        /// Uses the specified settings XML to replace the contents of the <see cref="ISettingsGroup"/>.
        /// </summary>
        /// <param name="xml">The settings XML.</param>
        void SetFromXml(string xml);
    }

    /// <summary>
    /// This interface represents a file of tag break definitions
    /// </summary>
    public interface ITagSettingsFile
    {
        /// <summary>
        /// Contains the actual file name (or Windows short file name if long file names are not permitted by
        /// the active code page).
        /// </summary>
        string FileName
        {
            get;
        }

        /// <summary>
        /// Contains the locally cached file.
        /// This file may either be downloaded from a remote server or previously acquired by
        /// a client application.
        /// </summary>
        string LocalFilePath
        {
            get;
        }

        /// <summary>
        /// Downloads the file to a local root folder and returns a complete local path to the file.
        /// </summary>
        /// <param name="rootFolder">The local root folder to use.</param>
        /// <returns>The full local path to the downloaded file.</returns>
        string Download(string rootFolder);

        /// <summary>
        /// Uploads the file stored at <paramref name="filePath"/> to the server.
        /// </summary>
        /// <param name="filePath">The path to the file to upload.</param>
        void UploadNewVersion(string filePath);
    }

    /// <summary>
    /// An <see cref="ITask"/> is a pre-defined atomic operation to perform during project execution.
    /// </summary>
    public interface ITask
    {
        event TaskStatusChangedEventHandler StatusChanged;

        /// <summary>
        /// The <see cref="IServer"/> This task is connected to.
        /// </summary>
        IServer Server
        {
            get;
        }

        /// <summary>
        /// The <see cref="IProject"/> This task is connected to.
        /// </summary>
        IProject Project
        {
            get;
        }

        /// <summary>
        /// The unique Id which identifies this instance of <see cref="ITask"/>.
        /// </summary>
        TaskId Id
        {
            get;
        }

        /// <summary>
        /// The template which has created this task.
        /// </summary>
        ITaskTemplate TaskTemplate
        {
            get;
        }

        /// <summary>
        /// Retrieves a report for the specified language.
        /// </summary>
        /// <param name="language">The language.</param>
        IReport GetReport(Language language);

        /// <summary>
        /// Retrieves the list of reports which exist for this task.
        /// </summary>
        IReport[] Reports { get; }

        /// <summary>
        /// The status of the task. To refresh manually from server call RefreshStatus().
        /// </summary>
        TaskStatus Status { get; }

        /// <summary>
        /// The progress of the task. To refresh manually from server call RefreshStatus().
        /// </summary>
        byte PercentComplete { get; }

        /// <summary>
        /// An error message describing the failure of the atomic task.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// The list of files referenced by this task.
        /// </summary>
        ITaskFile[] Files { get; }

        /// <summary>
        /// Resolves all translatable files as <see cref="ITaskFile"/> instances.
        /// </summary>
        ITaskFile[] TranslatableFiles { get; }

        /// <summary>
        /// Retrieves the latest state of the task.
        /// </summary>
        void RefreshStatus();

        /// <summary>
        /// Adds a translatable file to this task.
        /// </summary>
        /// <param name="translatableFile">Definition of the translatable file.</param>
        ITaskFile AddTranslatableFile(ITranslatableFile translatableFile);

        /// <summary>
        /// Adds a support file to the task.
        /// </summary>
        /// <param name="file">file definition of the file to add</param>
        /// <param name="purpose">the purpose of the file</param>
        /// <returns>support file instance</returns>
        ITaskFile AddFile(IProjectFile file, FilePurpose purpose);

        /// <summary>
        /// Cancels a delivered task.
        /// </summary>
        /// <param name="comment">The cancellation comment.</param>
        void Cancel(string comment);

        /// <summary>
        /// Gets creator of the task.
        /// </summary>
        IUser CreatedBy { get; }

        /// <summary>
        /// Gets creation date of the task.
        /// </summary>
        DateTime CreatedAt { get; }

        /// <summary>
        /// Removes the task from the project.
        /// </summary>
        void RemoveFromProject();

        /// <summary>
        /// Adds the parameter which will be saved with the task.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="value">Value of the parameter.</param>
        /// <returns>an instance of a parameter</returns>
        ITaskParameter AddParameter(string name, object value);

        /// <summary>
        /// Gets value of the parameter.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        ITaskParameter GetParameter(string name);

        /// <summary>
        /// Removes the parameter, which was added to the project earlier
        /// with the call to AddParameter method.
        /// </summary>
        /// <param name="name">Name of the parameter to be removed.</param>
        void RemoveParameter(string name);

        /// <summary>
        /// Gets the parameters of the task.
        /// </summary>
        ITaskParameter[] Parameters { get; }
    }

    /// <summary>
    /// This interface represents a task parameter.
    /// </summary>
    public interface ITaskParameter
    {
        /// <summary>
        /// The name of an ITaskParameter instance.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// The value of a specific task parameter instance.
        /// </summary>
        object Value
        {
            get;
        }
    }

    public interface ITermbase
    {
        /// <summary>
        /// Gets the name of the termbase.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets available indexes on termbase.
        /// </summary>
        ITermbaseIndex[] Indexes { get; }

        /// <summary>
        /// Gets termbase server termbase.
        /// </summary>
        ITermbaseServer Server { get; }

        /// <summary>
        /// Gets indicator whether or not termbase has index for specific language.
        /// </summary>
        /// <param name="language">Which language to check.</param>
        /// <returns>indicator of language index persistence.</returns>
        bool HasIndexForLanguage(Language language);
    }

    /// <summary>
    /// Represents the index in termbase which is associated with specific language.
    /// </summary>
    public interface ITermbaseIndex
    {
        /// <summary>
        /// Gets containing termbase.
        /// </summary>
        ITermbase Termbase { get; }

        /// <summary>
        /// Gets name of the index.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets language associated with index.
        /// </summary>
        Language Language { get; }

        /// <summary>
        /// Gets indicator whether or not this indexlanguage equals roughly to the specified language.
        /// </summary>
        /// <param name="otherLanguage">Which language to check against.</param>
        /// <returns>indicator of similarity of the languages.</returns>
        bool RoughlyEquals(Language otherLanguage);
    }

    public interface ITermbaseServer
    {
        /// <summary>
        /// Gets or sets name of the termbase server.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets indicator whether or not the termbase server is remote or local.
        /// </summary>
        bool IsRemote { get; }

        /// <summary>
        /// Gets or sets termbase server credentials.
        /// </summary>
        Credential Credentials { get; set; }

        /// <summary>
        /// Gets or sets termbase server's default profile.
        /// </summary>
        IServerConnectionProfile DefaultProfile { get; set; }

        /// <summary>
        /// Gets termbase server profiles available.
        /// </summary>
        IServerConnectionProfile[] Profiles { get; }

        /// <summary>
        /// Gets containing termbases.
        /// </summary>
        ITermbase[] Termbases { get; }

        /// <summary>
        /// Adds new connection profile to this termbase server.
        /// </summary>
        /// <param name="name">Profile name.</param>
        /// <param name="serverType">Type of the termbase server</param>
        /// <param name="server">Address of the termbase server</param>
        /// <returns>Instance of previously added connection profile</returns>
        IServerConnectionProfile AddServerConnectionProfile(string name, ServerType serverType, string server);

        /// <summary>
        /// Removes previously added profile
        /// </summary>
        /// <param name="profile">Profile to remove</param>
        void RemoveServerConnectionProfile(IServerConnectionProfile profile);

        /// <summary>
        /// Tests the passed (or current) connection profile.
        /// </summary>
        /// <param name="profile">Profile candidate to test</param>
        /// <returns>Indicator whether or not the profile (or current if no profile passed) represents valid termbase server</returns>
        bool TestConnection(IServerConnectionProfile profile);
    }

    public interface ITranslationMemory
    {
        /// <summary>
        /// This property indicates the source language of the Translation Memory.
        /// </summary>
        Language SourceLanguage { get; }

        /// <summary>
        /// This property reveals the target languages of the Translation Memory.
        /// </summary>
        Language[] TargetLanguages { get; }

        /// <summary>
        /// This property reveals the textfields that are in use on the entire Translation Memory.
        /// </summary>
        string[] TextFields { get; }

        /// <summary>
        /// This property reveals an array of available attribute fields with both names and potential values.
        /// </summary>
        IAttributeField[] Attributes { get; }

        /// <summary>
        /// Returns the physical Translation Memories for the specified target language.
        /// </summary>
        IPhysicalTranslationMemory[] GetPhysicalTranslationMemories(Language targetLanguage);

        /// <summary>
        /// Adds a new Physical Translation Memory object to the known Translation Memories.
        /// </summary>
        /// <param name="tmFilePath">the local file to use</param>
        /// <param name="targetLanguage">the target language for this physical Translation Memory</param>
        IPhysicalTranslationMemory AddPhysicalTranslationMemory(string tmFilePath, Language targetLanguage);

        /// <summary>
        /// Adds a new Physical Translation Memory object to the known Translation Memories.
        /// </summary>
        /// <param name="tmServer">the Translation Memory server to connect to</param>
        /// <param name="tmName">the name of the Translation Memory</param>
        /// <param name="targetLanguage">the target language for this physical Translation Memory</param>
        IPhysicalTranslationMemory AddPhysicalTranslationMemory(ITranslationMemoryServer tmServer, string tmName, Language targetLanguage);

        /// <summary>
        /// Adds a physical Translation Memory to the active Translation Memory.
        /// </summary>
        /// <param name="physicalTranslationMemory">the physical Translation Memory to add</param>
        void AddPhysicalTranslationMemory(IPhysicalTranslationMemory physicalTranslationMemory);

        /// <summary>
        /// Adds a new Physical Translation Memory object to the known Translation Memories at the specified index.
        /// </summary>
        /// <param name="tmFilePath">the local file to use</param>
        /// <param name="targetLanguage">the target language for this physical Translation Memory</param>
        /// <param name="index">the index at which the physical Translation Memory should be inserted</param>
        IPhysicalTranslationMemory AddPhysicalTranslationMemory(string tmFilePath, Language targetLanguage, int index);

        /// <summary>
        /// Adds a new Physical Translation Memory object to the known Translation Memories at the specified index.
        /// </summary>
        /// <param name="tmServer">the Translation Memory server to connect to</param>
        /// <param name="tmName">the name of the Translation Memory</param>
        /// <param name="targetLanguage">the target language for this physical Translation Memory</param>
        /// <param name="index">the index at which the physical Translation Memory should be inserted</param>
        IPhysicalTranslationMemory AddPhysicalTranslationMemory(ITranslationMemoryServer tmServer, string tmName, Language targetLanguage, int index);

        /// <summary>
        /// Inserts a physical Translation Memory into the active Translation Memory at the specified index
        /// position.
        /// </summary>
        /// <param name="physicalTranslationMemory">the physical Translation Memory to insert</param>
        /// <param name="index">the index to use</param>
        void AddPhysicalTranslationMemory(IPhysicalTranslationMemory physicalTranslationMemory, int index);

        /// <summary>
        /// Removes a physical Translation Memory from the active Translation Memory.
        /// </summary>
        /// <param name="physicalTranslationMemory">the physical Translation Memory to remove</param>
        void RemovePhysicalTranslationMemory(IPhysicalTranslationMemory physicalTranslationMemory);
    }

    public interface ITranslationMemoryServer
    {
        /// <summary>
        /// The Translation Memory server name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Connection profiles to the Translation Memory server.
        /// </summary>
        IServerConnectionProfile[] ServerConnectionProfiles { get; }

        /// <summary>
        /// The default server connection profile.
        /// </summary>
        IServerConnectionProfile DefaultServerConnectionProfile { get; set; }

        /// <summary>
        /// Adds a new server connection profile to this Translation Memory server.
        /// </summary>
        /// <param name="name">The unique connection profile name.</param>
        /// <param name="serverType">The server type.</param>
        /// <param name="server">The name of the server.</param>
        /// <param name="port">The port number for the connection.</param>
        /// <param name="useSecureConnection">Indicates whether a secure connection is required.</param>
        /// <returns>The new server connection profile.</returns>
        IServerConnectionProfile AddServerConnectionProfile(string name, ServerType serverType, string server, int port, bool useSecureConnection);

        /// <summary>
        /// Removes the specified server connection profile from the Translation Memory
        /// server.
        /// </summary>
        /// <param name="profile">The profile to remove.</param>
        void RemoveServerConnectionProfile(IServerConnectionProfile profile);

        /// <summary>
        /// Returns the default connection Uri for this Translation Memory server.
        /// </summary>
        /// <returns>The default Uri for this Translation Memory server</returns>
        Uri GetDefaultConnectionUri();

        /// <summary>
        /// An array containing all currently serves physical translation memory
        /// files, or null if none.
        /// </summary>
        IPhysicalTranslationMemory[] TranslationMemories { get; }
    }

    /// <summary>
    /// Word count information.
    /// A value of zero must be returned where a given category is undefined or inappropriate.
    /// </summary>
    public interface IWordCountInformation
    {
        /// <summary>
        /// The number of repetitions in the last word count activity.
        /// </summary>
        int Repetitions { get; }

        /// <summary>
        /// The number of context matches in the last word count activity.
        /// </summary>
        int MatchesContextTm { get; }

        /// <summary>
        /// The number of exact matches in the last word count activity.
        /// </summary>
        int Matches100 { get; }

        /// <summary>
        /// The number of fuzzy matches in the last word count activity whose fuzzy level is in the
        /// [99..95] interval.
        /// </summary>
        int MatchesFuzzy1 { get; }

        /// <summary>
        /// The number of fuzzy matches in the last word count activity whose fuzzy level is in the
        /// [94..85] interval.
        /// </summary>
        int MatchesFuzzy2 { get; }

        /// <summary>
        /// The number of fuzzy matches in the last word count activity whose fuzzy level is in the
        /// [84..75] interval.
        /// </summary>
        int MatchesFuzzy3 { get; }

        /// <summary>
        /// The number of fuzzy matches in the last word count activity whose fuzzy level is in the
        /// [74..50] interval.
        /// </summary>
        int MatchesFuzzy4 { get; }

        /// <summary>
        /// The number of words that have no available target translation in the last word count
        /// activity.
        /// </summary>
        int NoMatches { get; }

        /// <summary>
        /// The number of words that were not translated in the last word count activity.
        /// </summary>
        int Untranslated { get; }

        /// <summary>
        /// The total number of words in the last word count activity.
        /// </summary>
        int Total { get; }
    }

    /// <summary>
    /// Defines the localizability of a custom file type
    /// </summary>
    public enum Localizability
    {
        /// <summary>
        /// <para>Indicates a file that doesn't fit either of the other localizability types
        /// (Translatable, Localizable or Reference)</para>
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// <para>The file is subject to translation.</para>
        /// </summary>
        Translatable,

        /// <summary>
        /// <para>This category of file type may contain localizable data.</para>
        /// </summary>
        Localizable,

        /// <summary>
        /// <para>This category of file type may contain reference data, and is
        /// therefore not subject to localization.</para>
        /// </summary>
        Reference
    }

    /// <summary>
    /// An enum describing the server type
    /// </summary>
    public enum ServerType
    {
        /// <summary>
        /// Member names are used to build resource keys in NoCredentialsAvailableException.
        /// Renaming or adding a member needs a matching "NoCredentialsAvailableException" + name
        /// string resource.
        /// </summary>
        SynergyServer,
        TranslationMemoryServer,
        AnywhereTranslationMemoryServer,
        TermbaseServer,
        AnywhereTermbaseServer
    }

    /// <summary>
    /// Represents the scope of the settings group
    /// </summary>
    public enum SettingsScope
    {
        /// <summary>
        /// Invalid is the zero and default value, so an unset scope reads as Invalid rather than
        /// SystemDefault.
        /// </summary>
        Invalid,
        SystemDefault,
        ProjectDefault,
        ProjectTargetLanguageDefault,
        ProjectFileGroup,
    }

    /**
     * Event handler delegate. Called when a task has changed status.
     */
    public delegate void TaskStatusChangedEventHandler(ITask task, TaskStatus status);
}
