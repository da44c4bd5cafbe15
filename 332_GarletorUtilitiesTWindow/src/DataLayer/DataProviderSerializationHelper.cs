/*
 * Saves and restores the settings of the shared DataProvider singleton as XML. The constructor
 * copies the live provider into serializable properties: dictionaries become lists of pairs with
 * string or int keys, credentials are encrypted, fonts are keyed by culture LCID and filters are
 * kept as expression strings. Serialize writes that copy to a file. Deserialize reads a file back,
 * removes the entries the constructor prefilled, and pushes the scalar settings into DataProvider.
 * It then rebuilds servers, fonts, credentials, translation memories and filters in that order,
 * because server memories need the restored servers and credentials, and filters need the field
 * definitions of the restored memories.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.Controls;
using Garletor.Utilities.TWindow.ViewModels;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using log4net;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.Utilities.TWindow.DataLayer
{
    /// <summary>
    /// Snapshot of the DataProvider settings in a shape XmlSerializer can write. It is built by the
    /// parameterless constructor, which both callers and XmlSerializer use.
    /// </summary>
    [Serializable]
    public sealed class DataProviderSerializationHelper
    {
        #region Params
		
    	/// <summary>
    	/// The DataProvider singleton that the constructor reads and Deserialize writes;
    	/// Deserialize reloads it before use.
    	/// </summary>
    	private DataProvider instance;
        /// <summary>
        /// Path passed to the most recent Serialize or Deserialize call; it stays empty until one
        /// of them runs.
        /// </summary>
        private string xmlPath = string.Empty;
        
        #region Logging
        /// <summary>
        /// Logger named after this class; Serialize and Deserialize write errors to it instead of
        /// letting most of them reach the caller.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Logging
        #endregion
        
        #region Constructor
        /// <summary>
        /// Fills every serialized property from the live DataProvider, so a new instance is already
        /// a complete snapshot ready for Serialize.
        /// </summary>
        public DataProviderSerializationHelper()
        {
            instance = DataProvider.Instance;

            // Records the running assembly's version in the file; Deserialize does not read it
            // back.
            Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            this.TranslationProviders = new List<KeyValuePair<string, TMParams>>();
            // Each provider is stored as its Uri text plus its four enable flags; Deserialize
            // reopens the memory itself from that Uri.
            foreach (TranslationProviderContainer tpc in instance.TranslationProviders)
            {
                KeyValuePair<string, TMParams> pair = new KeyValuePair<string, TMParams>()
                    {
                        Key = tpc.Uri.ToString(),
                        Value = new TMParams()
                            {
                                IsConcordanceEnabled = tpc.IsConcordanceEnabled,
                                IsEnabled = tpc.IsEnabled,
                                IsLookupEnabled = tpc.IsLookupEnabled,
                                IsUpdateEnabled = tpc.IsUpdateEnabled
                            }
                    };
                this.TranslationProviders.Add(pair);
            }
            this.StoredCredentials = new List<KeyValuePair<string, Credentials>>();
            foreach (System.Collections.Generic.KeyValuePair<Uri, UserCredentials> cred in instance.StoredCredentials)
            {
                // Credentials are encrypted with SimpleAES before they reach the property, so the
                // XML holds only the encrypted user name and password.
                this.StoredCredentials.Add(new KeyValuePair<string, Credentials>(cred.Key.ToString(), this.GetEncryptedCredentials(cred.Value.UserName, cred.Value.Password)));
            }

            this.TranslationServers = new List<KeyValuePair<string, int>>();
            // Copies the host-to-port pairs into a list, since XmlSerializer cannot write a
            // Dictionary.
            foreach (System.Collections.Generic.KeyValuePair<string, int> ts in instance.TranslationServers)
            {
                this.TranslationServers.Add(new KeyValuePair<string, int>(ts.Key, ts.Value));
            }

            this.StoredFonts = new List<KeyValuePair<int, LanguageSerializationSettings>>();
            foreach (System.Collections.Generic.KeyValuePair<Language, LanguageSettings> lang in instance.StoredFonts)
            {
                LanguageSerializationSettings settings = new LanguageSerializationSettings();
                // A null font family leaves FontName null, and Deserialize turns a null name back
                // into a null family.
                if (lang.Value.FontFamily != null)
                {
                    settings.FontName = lang.Value.FontFamily.ToString();
                }
                settings.FontSize = lang.Value.FontSize;
                // Fonts are keyed by the language's LCID, for example 1033 for en-US, which
                // Deserialize turns back into a Language.
                this.StoredFonts.Add(new KeyValuePair<int, LanguageSerializationSettings>(lang.Key.CultureInfo.LCID, settings));
            }

            this.Filters = new List<FilterSerializationHelper>();
            foreach (Filter item in instance.Filters)
            {
                // A filter is kept as its name, its penalty and the ToString text of its
                // expression; Deserialize parses that text back.
                this.Filters.Add(new FilterSerializationHelper() { Name = item.Name, Penalty = item.Penalty, Expression = item.FilterExpression.ToString() });
            }

            this.LanguageDirection = instance.LanguageDirection;
            this.ShowAll = instance.ShowAll;
            this.MinScore = instance.MinScore;
            this.MaxResult = instance.MaxResult;
            this.MinConcordanceScore = instance.MinConcordanceScore;
            this.MaxConcordanceResult = instance.MaxConcordanceResult;
            this.SearchMode = instance.SearchMode;
            this.ApplyBestMatch = instance.ApplyBestMatch;
            this.MissingFormattingPenalty = instance.MissingFormattingPenalty;
            this.DifferentFormattingPenalty = instance.DifferentFormattingPenalty;
            this.MulitplyTranslationPenalty = instance.MulitplyTranslationPenalty;
            this.AutoLocalizationPenalty = instance.AutoLocalizationPenalty;
            this.TextReplacementPenalty = instance.TextReplacementPenalty;
            this.AlwaysOnTop = instance.AlwaysOnTop;
            this.AutoActivate = instance.AutoActivate;
            this.ShowFields = instance.ShowFields;
            this.ShowFieldsCount = instance.ShowFieldsCount;
            // The window size is stored under the Point property.
            this.Point = instance.WindowSize;


        }
        #endregion

        #region Fields
        [XmlElement]
        public string Version { get; set; }
        /// <summary>
        /// Pairs of server Uri text and credentials whose user name and password are both
        /// encrypted.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<string, Credentials>> StoredCredentials { get; set; }
        /// <summary>
        /// Pairs of memory Uri text and the four enable flags of that provider.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<string, TMParams>> TranslationProviders { get; set; }
        /// <summary>
        /// Pairs of host name and port; Deserialize matches each key against the host of a server
        /// memory's Uri.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<string, int>> TranslationServers { get; set; }
        [XmlElement]
        public LanguagePair LanguageDirection { get; set; }
        [XmlElement]
        public bool ShowAll { get; set; }
        [XmlElement]
        public int MinScore { get; set; }
        [XmlElement]
        public int MaxResult { get; set; }
        [XmlElement]
        public int MinConcordanceScore { get; set; }
        [XmlElement]
        public int MaxConcordanceResult { get; set; }
        [XmlElement]
        public SearchMode SearchMode { get; set; }
        [XmlElement]
        public bool ApplyBestMatch { get; set; }
        [XmlElement]
        public int MissingFormattingPenalty { get; set; }
        [XmlElement]
        public int DifferentFormattingPenalty { get; set; }
        [XmlElement]
        public int MulitplyTranslationPenalty { get; set; }
        [XmlElement]
        public int AutoLocalizationPenalty { get; set; }
        [XmlElement]
        public int TextReplacementPenalty { get; set; }
        [XmlElement]
        public bool AlwaysOnTop { get; set; }
        [XmlElement]
        public bool AutoActivate { get; set; }
        [XmlElement]
        public bool EnableLogging { get; set; }
        [XmlElement]
        public bool ShowFields { get; set; }
        [XmlElement]
        public int ShowFieldsCount { get; set; }
        /// <summary>
        /// Pairs of culture LCID and the font name and size for that language.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<int, LanguageSerializationSettings>> StoredFonts { get; set; }
        [XmlArray]
        public List<FilterSerializationHelper> Filters { get; set; }
        /// <summary>
        /// Holds DataProvider.WindowSize.
        /// </summary>
        [XmlElement]
        public Point Point { get; set; }

        #endregion

        /// <summary>
        /// Writes this snapshot as XML to path, creating the parent directory first if it is
        /// absent, and returns true. Any exception is logged and false is returned; access-denied
        /// errors are logged under their own message.
        /// </summary>
        public bool Serialize(string path)
        {
            this.xmlPath = path;
            try
            {
                // XmlSerializer writes only public read/write members, so the private fields
                // instance, xmlPath and logger are not written to the file.
                XmlSerializer ser = new XmlSerializer(typeof(DataProviderSerializationHelper));
                if (!Directory.Exists(Path.GetDirectoryName(xmlPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
                }
                TextWriter textWriter = new StreamWriter(this.xmlPath);
                ser.Serialize(textWriter, this);
                textWriter.Close();
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.Error("DataProviderSerializationHelper.Serialize.UnauthorizedAccess", ex);
                return false;
            }
            catch (Exception ex)
            {
                logger.Error("DataProviderSerializationHelper.Serialize", ex);
                return false;
            }
        }

        /// <summary>
        /// Loads the settings in path into DataProvider and returns true, or returns false if the
        /// object read is not of this type. Errors opening or parsing the file are not caught here
        /// and reach the caller. Failures in the credential block, in a single server memory or in
        /// a single filter are logged and that part is skipped.
        /// </summary>
        public bool Deserialize(string path)
        {
            this.xmlPath = path;
            instance = DataProvider.Instance;
            // XmlSerializer builds result through the public constructor, which pre-fills the lists
            // from the live DataProvider; the file's items are appended after these entries.
            int liveServers = instance.TranslationServers.Count;
            int liveFonts = instance.StoredFonts.Count;
            int liveCredentials = instance.StoredCredentials.Count;
            int liveProviders = instance.TranslationProviders.Count;
            int liveFilters = instance.Filters.Count;
            XmlSerializer ser = new XmlSerializer(typeof(DataProviderSerializationHelper));
            object obj;
            using (TextReader textReader = new StreamReader(this.xmlPath))
            {
                obj = ser.Deserialize(textReader);
            }
            DataProviderSerializationHelper result = obj as DataProviderSerializationHelper;

            if (result != null)
            {
                
                // Drops the leading entries that the constructor copied from the live provider,
                // using the counts read before the file was parsed. For example, with 2 live
                // servers and 3 in the file, result.TranslationServers holds 5, and RemoveRange(0,
                // 2) leaves the file's 3. The counts must be read before any collection on
                // instance is replaced below.
                result.TranslationServers.RemoveRange(0, liveServers);
                result.StoredFonts.RemoveRange(0, liveFonts);
                result.StoredCredentials.RemoveRange(0, liveCredentials);
                result.TranslationProviders.RemoveRange(0, liveProviders);
                result.Filters.RemoveRange(0, liveFilters);
                instance.LanguageDirection = result.LanguageDirection;
                instance.ShowAll = result.ShowAll;
                instance.MinScore = result.MinScore;
                instance.MaxResult = result.MaxResult;
                instance.MaxConcordanceResult = result.MaxConcordanceResult;
                instance.MinConcordanceScore = result.MinConcordanceScore;
                instance.SearchMode = result.SearchMode;
                instance.ApplyBestMatch = result.ApplyBestMatch;
                instance.MissingFormattingPenalty = result.MissingFormattingPenalty;
                instance.DifferentFormattingPenalty = result.DifferentFormattingPenalty;
                instance.MulitplyTranslationPenalty = result.MulitplyTranslationPenalty;
                instance.AutoLocalizationPenalty = result.AutoLocalizationPenalty;
                instance.TextReplacementPenalty = result.TextReplacementPenalty;
                instance.AlwaysOnTop = result.AlwaysOnTop;
                instance.AutoActivate = result.AutoActivate;
                instance.ShowFields = result.ShowFields;
                instance.ShowFieldsCount = result.ShowFieldsCount;
                instance.WindowSize = result.Point;
                // SearchSettings is kept in step with the scalar values just copied.
                instance.SearchSettings.MinScore = result.MinScore;
                instance.SearchSettings.MaxResults = result.MaxResult;
                // The penalty list is rebuilt from the five penalty values just assigned. For
                // example, MissingFormattingPenalty becomes MemoryTagsDeleted and
                // DifferentFormattingPenalty becomes TagMismatch.
                instance.SearchSettings.Penalties = new List<Penalty>(5);
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.TextReplacement, instance.TextReplacementPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.AutoLocalization, instance.AutoLocalizationPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.MultipleTranslations, instance.MulitplyTranslationPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.TagMismatch, instance.DifferentFormattingPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.MemoryTagsDeleted, instance.MissingFormattingPenalty));

                //Deserialize TranslationServers
                instance.TranslationServers = new Dictionary<string, int>();
                // If a host appears twice in the file, Dictionary.Add throws, and that exception
                // leaves Deserialize.
                foreach (KeyValuePair<string, int> ts in result.TranslationServers)
                {
                    instance.TranslationServers.Add(ts.Key, ts.Value);
                }

                //Deserialize Stored Fonts
                instance.StoredFonts = new Dictionary<Language, LanguageSettings>();
                // Each LCID is turned back into a Language through CultureInfo.GetCultureInfo; a
                // repeated LCID also makes Add throw.
                foreach (KeyValuePair<int, LanguageSerializationSettings> lang in result.StoredFonts)
                {
                    instance.StoredFonts.Add(
                        new Garletor.Core.Globalization.Language(System.Globalization.CultureInfo.GetCultureInfo(lang.Key)),
                        new LanguageSettings() { FontFamily = lang.Value.FontName != null ? new System.Windows.Media.FontFamily(lang.Value.FontName) : null, FontSize = lang.Value.FontSize });
                }

                //Deserialize stored credentials
                instance.StoredCredentials = new Dictionary<Uri, UserCredentials>();
                // One try wraps the whole loop. A bad Uri or a failed decryption logs the error,
                // keeps the credentials restored so far and skips the rest.
                try
                {
                    foreach (KeyValuePair<string, Credentials> credential in result.StoredCredentials)
                    {
                        Uri uri = new Uri(credential.Key);
                        Credentials cred = this.GetDecryptedCredentials(credential.Value);
                        // When two entries map to the same Uri, the first one is kept.
                        if (!instance.StoredCredentials.ContainsKey(uri))
                        {
                            instance.StoredCredentials.Add(uri, new UserCredentials() { Password = cred.Password, UserName = cred.Username });
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("DataProviderSerializationHelper.Deserialize", ex);
                }

                //Deserialize TranslationProviders
                instance.TranslationProviders = new ObservableCollection<TranslationProviderContainer>();
                // Each entry is tested as file-based and as server-based; a Uri that matches
                // neither adds no provider. A key that cannot be parsed as a Uri throws out of
                // Deserialize.
                foreach (KeyValuePair<string, TMParams> tpc in result.TranslationProviders)
                {
                    Uri uri = new Uri(tpc.Key);
                    if (Garletor.LanguagePlatform.TranslationMemoryApi.FileBasedTranslationMemory.IsFileBasedTranslationMemory(uri))
                    {
                        // A file memory is reopened from the file path encoded in its Uri and then
                        // given the saved flags.
                        TranslationProviderContainer container = new TranslationProviderContainer(new Garletor.LanguagePlatform.TranslationMemoryApi.FileBasedTranslationMemory(Garletor.LanguagePlatform.TranslationMemoryApi.FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(uri)));
                        container.IsConcordanceEnabled = tpc.Value.IsConcordanceEnabled;
                        container.IsEnabled = tpc.Value.IsEnabled;
                        container.IsLookupEnabled = tpc.Value.IsLookupEnabled;
                        container.IsUpdateEnabled = tpc.Value.IsUpdateEnabled;
                        instance.TranslationProviders.Add(container);
                    }
                    if (Garletor.LanguagePlatform.TranslationMemoryApi.ServerBasedTranslationMemory.IsServerBasedTranslationMemory(uri))
                    {
                        try
                        {
                            Uri serverUri = null;
                            UserCredentials user = new UserCredentials();
                            bool userFound = false;
                            foreach (KeyValuePair<string, int> ts in result.TranslationServers)
                            {
                                if (ts.Key == uri.Host)
                                {
                                    serverUri = new Uri(string.Format("http://{0}:{1}", ts.Key, ts.Value));
                                    user.UserType = UserManagerTokenType.CustomUser;
                                    user.Password = instance.StoredCredentials[serverUri].Password;
                                    user.UserName = instance.StoredCredentials[serverUri].UserName;
                                    userFound = true;
                                    break;
                                }
                            }

                            if (userFound)
                            {
                                try
                                {
                                    // Connects to the server as a custom user with the stored
                                    // credentials, then fetches the memory at the path encoded in
                                    // its Uri with all properties.
                                    TranslationProviderServer tmServer = new TranslationProviderServer(serverUri, TranslationMemoryAdminstrationClientFactory.Create(serverUri.ToString(), user));
                                    string tmPath = Garletor.LanguagePlatform.TranslationMemoryApi.ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(uri);
                                    Garletor.LanguagePlatform.TranslationMemoryApi.ServerBasedTranslationMemory serverTM = tmServer.GetTranslationMemory(tmPath, Garletor.LanguagePlatform.TranslationMemoryApi.TranslationMemoryProperties.All);
                                    TranslationProviderContainer serverTpc = new TranslationProviderContainer(serverTM);

                                    serverTpc.IsConcordanceEnabled = tpc.Value.IsConcordanceEnabled;
                                    serverTpc.IsEnabled = tpc.Value.IsEnabled;
                                    serverTpc.IsLookupEnabled = tpc.Value.IsLookupEnabled;
                                    serverTpc.IsUpdateEnabled = tpc.Value.IsUpdateEnabled;
                                    instance.TranslationProviders.Add(serverTpc);
                                }
                                catch (NullReferenceException ex)
                                {
                                    logger.Error("DataProviderSerializationHelper.Deserialize", ex);
                                }
                                catch (ArgumentException ex)
                                {
                                    logger.Error("DataProviderSerializationHelper.Deserialize", ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error("DataProviderSerializationHelper.Deserialize", ex);
                        }
                    }
                }


                //Deserialize Filters
                instance.Filters = new ObservableCollection<Filter>();
                // Field definitions come from the providers rebuilt above, so a filter that uses
                // fields of a memory that failed to load cannot be parsed.
                FieldDefinitionCollection defs = GetFieldDefinitions(instance.TranslationProviders);
                foreach (FilterSerializationHelper pair in result.Filters)
                {
                    try
                    {
                        // A parse error is logged and only that filter is dropped; the remaining
                        // filters are still restored.
                        FilterExpression filter = FilterExpressionParser.Parse(pair.Expression, defs.ToFieldDefinitions());
                        instance.Filters.Add(new Filter(filter, pair.Name, pair.Penalty));
                    }
                    catch (Exception ex)
                    {

                        logger.Error("DataProviderSerializationHelper.Deserialize\n Can't restore filter.", ex);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Encrypts the user name and password, each with a new SimpleAES instance. Saved files
        /// load only because GetDecryptedCredentials undoes this.
        /// </summary>
        internal Credentials GetEncryptedCredentials(string username, string password)
        {
            SimpleAES crypter = new SimpleAES();
            string cryptedName = crypter.EncryptToString(username);
            string cryptedPass = crypter.EncryptToString(password);
            return new Credentials { Password = cryptedPass, Username = cryptedName };
        }

        /// <summary>
        /// Undoes GetEncryptedCredentials. Deserialize calls it inside its credential try block, so
        /// a decryption exception is logged there.
        /// </summary>
        internal Credentials GetDecryptedCredentials(Credentials crypted)
        {
            SimpleAES crypter = new SimpleAES();
			string clearName = crypter.DecryptString(crypted.Username);
			string clearPass = crypter.DecryptString(crypted.Password);
            return (new Credentials { Username = clearName, Password = clearPass});
        }

        /// <summary>
        /// Gathers field definitions from file-based and server-based containers only; other
        /// provider types add nothing, and an empty input gives an empty collection.
        /// </summary>
        private FieldDefinitionCollection GetFieldDefinitions(ObservableCollection<TranslationProviderContainer> containers)
        {
            FieldDefinitionCollection col = new FieldDefinitionCollection();
            foreach (TranslationProviderContainer c in containers)
            {
                if (c.ProviderType == TranslationProviderContainer.ProviderTypes.FILEBASED || c.ProviderType == TranslationProviderContainer.ProviderTypes.SERVERBASED)
                {
                    ITranslationMemory tm = c.TranslationProvider as ITranslationMemory;
                    foreach (FieldDefinition def in tm.FieldDefinitions)
                    {
                        col.Add(def);
                    }
                }
            }
            return col;
        }
    }
}
