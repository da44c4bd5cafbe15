/*
 * Saves and restores the settings of the shared DataProvider singleton as XML. The parameterless
 * constructor snapshots the singleton, flattening its dictionaries, credentials, fonts, filters
 * and translation memory list into serializable lists and plain properties. Serialize then writes
 * that snapshot with XmlSerializer. Deserialize reads a file into a second instance of this class
 * and copies its values back into the singleton, reopening file-based and server-based memories
 * and re-parsing filters against their field definitions. Credentials are encrypted when captured
 * and decrypted when restored.
 */
namespace Garletor.Utilities.TWindow.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Xml.Serialization;

    using log4net;

    using Garletor.LanguagePlatform.Core;
    using Garletor.LanguagePlatform.TranslationMemory;
    using Garletor.LanguagePlatform.TranslationMemoryApi;
    using Garletor.Utilities.TWindow.Controls;

    [Serializable]
    public sealed class DataProviderSerializationHelper
    {
        /// <summary>
        /// Failures while saving, and per-entry failures while restoring, are written to this
        /// logger rather than thrown.
        /// </summary>
        private ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The singleton being captured or restored; it is read in the constructor and fetched
        /// again at the start of Deserialize.
        /// </summary>
        private DataProvider instance;

        private string xmlPath = string.Empty;

        /// <summary>
        /// Per-thread flag that Deserialize raises only while XmlSerializer runs. It tells the
        /// constructor it is being called by the serializer rather than to take a snapshot.
        /// Constructions on other threads meanwhile still take full snapshots.
        /// </summary>
        [ThreadStatic]
        private static bool isReading;

        /// <summary>
        /// XmlSerializer also calls this constructor when it reads a file; the lists are then left
        /// empty, and properties are set from the file.
        /// </summary>
        public DataProviderSerializationHelper()
        {
            // The snapshot is taken here, at construction time. Serialize therefore writes the
            // singleton as it was when this object was created, not as it is when Serialize is
            // called.
            instance = DataProvider.Instance;
            // Records the executing assembly's version in the written file.
            Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            TranslationProviders = new List<KeyValuePair<string, TMParams>>();

            // Each translation provider is kept as its Uri text together with its flags and
            // penalty. Deserialize later uses that Uri to decide whether to reopen it as a
            // file-based or a server-based memory.
            foreach (TranslationProviderContainer container in instance.TranslationProviders)
            {
                KeyValuePair<string, TMParams> helper = new KeyValuePair<string, TMParams>
                {
                    Key = container.Uri.ToString(),
                    Value = new TMParams
                                {
                                    IsConcordanceEnabled = container.IsConcordanceEnabled,
                                    IsEnabled = container.IsEnabled,
                                    IsLookupEnabled = container.IsLookupEnabled,
                                    IsUpdateEnabled = container.IsUpdateEnabled,
                                    Penalty = container.Penalty
                                }
                };

                TranslationProviders.Add(helper);
            }

            // convert storedCredentials dictionary to serializable list of KeyValuePairs
            StoredCredentials = new List<KeyValuePair<string, Credentials>>();
            // Credentials are keyed by the server Uri's text. User name and password both pass
            // through GetEncryptedCredentials before being kept.
            foreach (var item in instance.StoredCredentials)
            {
                StoredCredentials.Add(
                    new KeyValuePair<string, Credentials>(
                        item.Key.ToString(),
                        GetEncryptedCredentials(item.Value.UserName, item.Value.Password)));
            }

            // convert translationServers dictionary to serializable list of KeyValuePairs
            TranslationServers = new List<KeyValuePair<string, int>>();
            foreach (var item in instance.TranslationServers)
            {
                TranslationServers.Add(new KeyValuePair<string, int>(item.Key, item.Value));
            }

            // convert storedFonts dictionary to serializable list of KeyValuePairs
            StoredFonts = new List<KeyValuePair<int, LanguageSerializationSettings>>();
            // Fonts are keyed by the language's LCID, which Deserialize turns back into a culture
            // with CultureInfo.GetCultureInfo. A missing font family leaves FontName null, and
            // Deserialize then restores a null FontFamily.
            foreach (var item in instance.StoredFonts)
            {
                LanguageSerializationSettings settings = new LanguageSerializationSettings();

                if (item.Value.FontFamily != null)
                {
                    settings.FontName = item.Value.FontFamily.ToString();
                }

                settings.FontSize = item.Value.FontSize;
                StoredFonts.Add(new KeyValuePair<int, LanguageSerializationSettings>(item.Key.CultureInfo.LCID, settings));
            }

            Filters = new List<FilterSerializationHelper>();
            // A filter is kept as its name, penalty and expression text. The expression object
            // itself is rebuilt by parsing in Deserialize.
            foreach (var filter in instance.Filters)
            {
                Filters.Add(new FilterSerializationHelper { Name = filter.Name, Penalty = filter.Penalty, Expression = filter.FilterExpression.ToString() });
            }

            // Scalar settings are copied as they are; the window size is stored under the name
            // Point.
            LanguageDirection = instance.LanguageDirection;
            ShowAll = instance.ShowAll;
            MinScore = instance.MinScore;
            MaxResult = instance.MaxResult;
            MinConcordanceScore = instance.MinConcordanceScore;
            MaxConcordanceResult = instance.MaxConcordanceResult;
            SearchMode = instance.SearchMode;
            ApplyBestMatch = instance.ApplyBestMatch;
            MissingFormattingPenalty = instance.MissingFormattingPenalty;
            DifferentFormattingPenalty = instance.DifferentFormattingPenalty;
            MulitplyTranslationPenalty = instance.MulitplyTranslationPenalty;
            AutoLocalizationPenalty = instance.AutoLocalizationPenalty;
            TextReplacementPenalty = instance.TextReplacementPenalty;
            AlwaysOnTop = instance.AlwaysOnTop;
            AutoActivate = instance.AutoActivate;
            ShowFields = instance.ShowFields;
            ShowFieldsCount = instance.ShowFieldsCount;
            Point = instance.WindowSize;

            // When XmlSerializer creates this object while reading, it fills list properties by
            // adding to the lists it finds. Clearing them here keeps the singleton's current
            // entries from being mixed with the file's entries. Scalar properties need no
            // clearing, because the file's values overwrite them.
            if (isReading)
            {
                TranslationProviders.Clear();
                StoredCredentials.Clear();
                TranslationServers.Clear();
                StoredFonts.Clear();
                Filters.Clear();
            }
        }

        /// <summary>
        ///     Gets or sets Version.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Entries hold the encrypted form returned by GetEncryptedCredentials, keyed by server Uri
        /// text.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<string, Credentials>> StoredCredentials { get; set; }

        /// <summary>
        ///     Gets or sets TranslationProviders.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<string, TMParams>> TranslationProviders { get; set; }

        /// <summary>
        /// Server host name mapped to its port; Deserialize matches each server memory's host
        /// against these names.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<string, int>> TranslationServers { get; set; }

        /// <summary>
        ///     Gets or sets LanguageDirection.
        /// </summary>
        [XmlElement]
        public LanguagePair LanguageDirection { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether ShowAll.
        /// </summary>
        [XmlElement]
        public bool ShowAll { get; set; }

        /// <summary>
        ///     Gets or sets MinScore.
        /// </summary>
        [XmlElement]
        public int MinScore { get; set; }

        /// <summary>
        ///     Gets or sets MaxResult.
        /// </summary>
        [XmlElement]
        public int MaxResult { get; set; }

        /// <summary>
        ///     Gets or sets MinConcordanceScore.
        /// </summary>
        [XmlElement]
        public int MinConcordanceScore { get; set; }

        /// <summary>
        ///     Gets or sets MaxConcordanceResult.
        /// </summary>
        [XmlElement]
        public int MaxConcordanceResult { get; set; }

        /// <summary>
        ///     Gets or sets SearchMode.
        /// </summary>
        [XmlElement]
        public SearchMode SearchMode { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether ApplyBestMatch.
        /// </summary>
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

        /// <summary>
        ///     Gets or sets a value indicating whether ShowFields.
        /// </summary>
        [XmlElement]
        public bool ShowFields { get; set; }

        /// <summary>
        ///     Gets or sets ShowFieldsCount.
        /// </summary>
        [XmlElement]
        public int ShowFieldsCount { get; set; }

        /// <summary>
        ///     Gets or sets StoredFonts.
        /// </summary>
        [XmlArray]
        public List<KeyValuePair<int, LanguageSerializationSettings>> StoredFonts { get; set; }

        [XmlArray]
        public List<FilterSerializationHelper> Filters { get; set; }

        /// <summary>
        ///     Gets or sets Point.
        /// </summary>
        [XmlElement]
        public Point Point { get; set; }

        /// <summary>
        /// Writes this object, as captured in the constructor, to path. Returns true on success.
        /// Any exception, including denied access, is logged and gives false, so callers learn of a
        /// failure only through the return value.
        /// </summary>
        public bool Serialize(string path)
        {
            xmlPath = path;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof (DataProviderSerializationHelper));
                // Creates the target folder when it is absent, so a first save to a new settings
                // location can succeed.
                if (!Directory.Exists(Path.GetDirectoryName(xmlPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
                }

                TextWriter writer = new StreamWriter(xmlPath);
                serializer.Serialize(writer, this);
                writer.Close();
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.Error("DataProviderSerializationHelper.Serialize.UnauthorizedAccess", ex);
                return false;
            }
            catch (Exception e)
            {
                logger.Error("DataProviderSerializationHelper.Serialize", e);
                return false;
            }
        }

        /// <summary>
        /// Reads path and applies its values to the DataProvider singleton, returning true, or
        /// false when the root object read is not of this type. Errors opening or parsing the file
        /// are not caught and reach the caller. Errors restoring individual credentials, server
        /// memories or filters are logged, and the affected entries are left out.
        /// </summary>
        public bool Deserialize(string path)
        {
            xmlPath = path;
            instance = DataProvider.Instance;
            XmlSerializer serializer = new XmlSerializer(typeof (DataProviderSerializationHelper));
            TextReader reader = new StreamReader(xmlPath);
            object test;
            // Raised only around the Deserialize call and lowered in finally, so a parse failure
            // cannot leave the flag set for later constructions on this thread.
            isReading = true;
            try
            {
                test = serializer.Deserialize(reader);
            }
            finally
            {
                isReading = false;
            }
            reader.Close();
            DataProviderSerializationHelper helper = test as DataProviderSerializationHelper;
            if (helper != null)
            {
                // Values come from helper, the object the serializer produced, and not from this
                // instance, whose own properties still hold the snapshot taken at construction.
                instance.LanguageDirection = helper.LanguageDirection;
                instance.ShowAll = helper.ShowAll;
                instance.MinScore = helper.MinScore;
                instance.MaxResult = helper.MaxResult;
                instance.MaxConcordanceResult = helper.MaxConcordanceResult;
                instance.MinConcordanceScore = helper.MinConcordanceScore;
                instance.SearchMode = helper.SearchMode;
                instance.ApplyBestMatch = helper.ApplyBestMatch;
                instance.MissingFormattingPenalty = helper.MissingFormattingPenalty;
                instance.DifferentFormattingPenalty = helper.DifferentFormattingPenalty;
                instance.MulitplyTranslationPenalty = helper.MulitplyTranslationPenalty;
                instance.AutoLocalizationPenalty = helper.AutoLocalizationPenalty;
                instance.TextReplacementPenalty = helper.TextReplacementPenalty;
                instance.AlwaysOnTop = helper.AlwaysOnTop;
                instance.AutoActivate = helper.AutoActivate;
                instance.ShowFields = helper.ShowFields;
                instance.ShowFieldsCount = helper.ShowFieldsCount;
                instance.WindowSize = helper.Point;

                // SearchSettings is rebuilt from the restored values. The score and result limits
                // are copied, and the penalty list is replaced by a new one holding five
                // penalties, each made from one of the restored penalty properties.
                instance.SearchSettings.MinScore = helper.MinScore;
                instance.SearchSettings.MaxResults = helper.MaxResult;
                instance.SearchSettings.Penalties = new List<Penalty>(5);
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.Formatting, instance.TextReplacementPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.AutoSubstitution, instance.AutoLocalizationPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.Multiplication, instance.MulitplyTranslationPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.Deletion, instance.DifferentFormattingPenalty));
                instance.SearchSettings.Penalties.Add(new Penalty(PenaltyType.Addition, instance.MissingFormattingPenalty));

                // Replaced rather than merged, so the singleton keeps only the servers listed in
                // the file; fonts and credentials below are treated the same way.
                instance.TranslationServers = new Dictionary<string, int>();
                foreach (KeyValuePair<string, int> item in helper.TranslationServers)
                {
                    instance.TranslationServers.Add(item.Key, item.Value);
                }

                instance.StoredFonts = new Dictionary<Garletor.Core.Globalization.Language, LanguageSettings>();
                foreach (KeyValuePair<int, LanguageSerializationSettings> settings in helper.StoredFonts)
                {
                    instance.StoredFonts.Add(
                        new Garletor.Core.Globalization.Language(System.Globalization.CultureInfo.GetCultureInfo(settings.Key)),
                        new LanguageSettings
                        {
                            FontFamily = settings.Value.FontName != null ? new System.Windows.Media.FontFamily(settings.Value.FontName) : null,
                            FontSize = settings.Value.FontSize
                        });
                }

                // Credentials are restored before the translation providers, because server
                // memories look up their login in this dictionary by server Uri. A repeated Uri
                // keeps its first entry. An exception here, such as a key that is not a valid Uri,
                // is logged and stops the remaining credentials from loading, but the rest of
                // Deserialize continues.
                instance.StoredCredentials = new Dictionary<Uri, Garletor.Enterprise2.Studio.Platform.Client.IdentityModel.UserCredentials>();
                try
                {
                    foreach (KeyValuePair<string, Credentials> item in helper.StoredCredentials)
                    {
                        Uri uri = new Uri(item.Key);
                        Credentials decryptedCredentials = GetDecryptedCredentials(item.Value);
                        if (!instance.StoredCredentials.ContainsKey(uri))
                        {
                            instance.StoredCredentials.Add(
                                uri,
                                new Garletor.Enterprise2.Studio.Platform.Client.IdentityModel.UserCredentials
                                    {
                                        Password = decryptedCredentials.Password,
                                        UserName = decryptedCredentials.Username
                                    });
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error("DataProviderSerializationHelper.Deserialize", e);
                }

                // deserialize Translation Memory Ids
                instance.TranslationProviders = new System.Collections.ObjectModel.ObservableCollection<TranslationProviderContainer>();
                // Each stored Uri is tested against both memory kinds; a Uri matching neither kind
                // adds nothing.
                foreach (KeyValuePair<string, TMParams> item in helper.TranslationProviders)
                {
                    Uri translationProviderUri = new Uri(item.Key);

                    // File-based memories are opened straight from their Uri and receive the
                    // stored flags and penalty.
                    if (FileBasedTranslationMemory.IsFileBasedTranslationMemory(translationProviderUri))
                    {
                        // create local translation memory
                        var fileBasedTm = new FileBasedTranslationMemory(translationProviderUri);
                        var container = new TranslationProviderContainer(fileBasedTm);
                        container.IsConcordanceEnabled = item.Value.IsConcordanceEnabled;
                        container.IsEnabled = item.Value.IsEnabled;
                        container.IsLookupEnabled = item.Value.IsLookupEnabled;
                        container.IsUpdateEnabled = item.Value.IsUpdateEnabled;
                        container.Penalty = item.Value.Penalty;

                        instance.TranslationProviders.Add(container);
                    }

                    if (ServerBasedTranslationMemory.IsServerBasedTranslationMemory(translationProviderUri))
                    {
                        // create server translation memory
                        try
                        {
                            Uri serverUri = null;
                            Garletor.Enterprise2.Studio.Platform.Client.IdentityModel.UserCredentials credentials =
                                new Garletor.Enterprise2.Studio.Platform.Client.IdentityModel.UserCredentials();
                            bool success = false;
                            foreach (KeyValuePair<string, int> pair in helper.TranslationServers)
                            {
                                if (pair.Key == translationProviderUri.Host)
                                {
                                    // this is a server translation memory
                                    serverUri = new Uri(string.Format("http://{0}:{1}", pair.Key, pair.Value));
                                    credentials.UserType = Garletor.Enterprise2.Studio.Platform.Client.IdentityModel.UserManagerTokenType.CustomUser;
                                    // load user credentials for the server connection
                                    credentials.Password = instance.StoredCredentials[serverUri].Password;
                                    credentials.UserName = instance.StoredCredentials[serverUri].UserName;
                                    success = true;
                                    break;
                                }
                            }

                            // When no server entry matched, success stays false and the memory is
                            // left out without any log entry.
                            if (success)
                            {
                                try
                                {
                                    // Connects with the stored login and loads the memory by its
                                    // server path. The load includes field definitions, which are
                                    // needed later to parse the filters.
                                    TranslationProviderServer server =
                                        new TranslationProviderServer(serverUri, false, credentials.UserName, credentials.Password);
                                    string tmpath = ServerBasedTranslationMemory.GetServerBasedTranslationMemoryPath(translationProviderUri);
                                    ServerBasedTranslationMemory tm = server.GetTranslationMemory(
                                        tmpath,
                                        TranslationMemoryProperties.FieldDefinitions | TranslationMemoryProperties.FormatInfo
                                        | TranslationMemoryProperties.LanguageDirections | TranslationMemoryProperties.LocalizationDictionaries
                                        | TranslationMemoryProperties.Placeables);

                                    var container = new TranslationProviderContainer(tm);
                                    container.IsConcordanceEnabled = item.Value.IsConcordanceEnabled;
                                    container.IsEnabled = item.Value.IsEnabled;
                                    container.IsLookupEnabled = item.Value.IsLookupEnabled;
                                    container.IsUpdateEnabled = item.Value.IsUpdateEnabled;
                                    container.Penalty = item.Value.Penalty;
                                    instance.TranslationProviders.Add(container);
                                }
                                catch (NullReferenceException nullRef)
                                {
                                    // Only null-reference and argument errors are handled here;
                                    // other failures reach the outer handler, which logs them the
                                    // same way.
                                    logger.Error("DataProviderSerializationHelper.Deserialize", nullRef);
                                }
                                catch (ArgumentException argex)
                                {
                                    logger.Error("DataProviderSerializationHelper.Deserialize", argex);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error("DataProviderSerializationHelper.Deserialize", e);
                        }
                    }
                }

                // Filters are restored last because their expressions are parsed against the field
                // definitions of the memories loaded above. A filter whose expression cannot be
                // parsed against them is logged and left out, and the remaining filters still
                // load.
                instance.Filters = new System.Collections.ObjectModel.ObservableCollection<Filter>();
                FieldDefinitionCollection commonFieldDefinitions = GetFieldDefinitions(instance.TranslationProviders);

                foreach (var filter in helper.Filters)
                {
                    try
                    {
                        FilterExpression expression = FilterExpressionParser.Parse(filter.Expression, commonFieldDefinitions);
                        instance.Filters.Add(new Filter(expression, filter.Name, filter.Penalty));
                    }
                    catch (Exception e)
                    {
                        logger.Error("DataProviderSerializationHelper.Deserialize\n Can't restore filter.", e);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Encrypts user name and password separately with a new SimpleAES and returns them in a
        /// Credentials object. GetDecryptedCredentials reverses this when loading.
        /// </summary>
        public Credentials GetEncryptedCredentials(string username, string password)
        {
            SimpleAES simpleAes = new SimpleAES();
            string Euser = simpleAes.EncryptToString(username);
            string Epass = simpleAes.EncryptToString(password);
            return new Credentials { Password = Epass, Username = Euser };
        }

        /// <summary>
        /// Reverses GetEncryptedCredentials for each stored entry in Deserialize. An exception
        /// thrown while decrypting is logged by the credentials loop there.
        /// </summary>
        public Credentials GetDecryptedCredentials(Credentials crypted)
        {
            SimpleAES simpleAes = new SimpleAES();
            string Duser = simpleAes.DecryptString(crypted.Username);
            string Dpass = simpleAes.DecryptString(crypted.Password);
            return new Credentials { Username = Duser, Password = Dpass };
        }

        /// <summary>
        /// Helper method that extracts common field definitions based on a list of TranslationProviderContainer
        /// </summary>
        private FieldDefinitionCollection GetFieldDefinitions(System.Collections.ObjectModel.ObservableCollection<TranslationProviderContainer> containers)
        {
            FieldDefinitionCollection commonFieldDefinitions = new FieldDefinitionCollection();

            foreach (TranslationProviderContainer container in containers)
            {
                // Only local and server memories contribute; other provider types are skipped.
                // Definitions from every such memory are added in provider order into one
                // collection, and that collection is what the filter parser receives.
                if (container.ProviderType == TranslationProviderContainer.ProviderTypes.LocalTM || container.ProviderType == TranslationProviderContainer.ProviderTypes.ServerTM)
                {
                    ITranslationMemory tm = container.TranslationProvider as ITranslationMemory;
                    foreach (FieldDefinition fieldDefinition in tm.FieldDefinitions)
                    {
                        commonFieldDefinitions.Add(fieldDefinition);
                    }
                }
            }
            return commonFieldDefinitions;
        }
    }
}
