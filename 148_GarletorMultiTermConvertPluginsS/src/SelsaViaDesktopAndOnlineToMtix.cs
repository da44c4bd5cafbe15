/*
 * Defines the locale lookup table and two OLE DB query sets, one for desktop Access termbases (GD
 * tables) and one for online ones (TB tables), that the SelsaViaToMtiX base class runs. Init calls
 * isValidDatabase on the opened connection. PreProcess loads the concept ids and prepares the
 * concept and field-value commands. Execute then runs those commands once per concept, with the
 * concept id bound as the only positional parameter. CreateTermbaseDefinition uses the language,
 * field and picklist queries, and locale.fromLCID turns every LCID read from the database into an
 * index code and name. The two plugins differ in their version check, their history columns and
 * the number of field-value queries.
 */
using System;
using System.Text;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Builders;
using TermbaseDefinition = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Convert.Wizard;
using System.Data.OleDb;

namespace Garletor.MultiTerm.Convert.Plugins.SelsaVia {
    /// <summary>
    /// Locale struct used for the mtfile.
    /// </summary>
    public struct locale {
        /// <summary>
        /// Returned by lcid; fromLCID compares database LCID values against it.
        /// </summary>
        private int mSdlxLcid;
        /// <summary>
        /// Set from the second argument of the table entries below; the public constructor leaves
        /// it empty.
        /// </summary>
        private string mSdlxCode;
        /// <summary>
        /// Returned by code; Execute uses it as the index code and as the history locale, and
        /// fromCode matches it ignoring case.
        /// </summary>
        private string mCode;
        /// <summary>
        /// Returned by desc; Execute and CreateTermbaseDefinition use this text as the index name,
        /// so entry.Indexes lookups are keyed on it.
        /// </summary>
        private string mDesc;

        /// <summary>
        /// Creates locale with given id.
        /// </summary>
        /// <param name="lcid">Id of the locale to create.</param>

        public locale( int lcid, string code, string desc ) {
            // Locales made through this constructor carry no sdlx code; every entry of the locales
            // table uses the four-argument constructor instead.
            mSdlxLcid = lcid;
            mSdlxCode = "";
            mCode = code;
            mDesc = desc;
        }

        /// <summary>
        /// Creates locale with given id and sdlx code.
        /// </summary>
        /// <param name="lcid">Id of the locale to create.</param>
        /// <param name="sdlxCode">Sdlx code of the locale.</param>

        private locale( int lcid, string sdlxCode, string code, string desc ) {
            // This constructor is private, so code outside the struct can only create locales
            // without an sdlx code.
            mSdlxLcid = lcid;
            mSdlxCode = sdlxCode;
            mCode = code;
            mDesc = desc;
        }

        /// <returns>LCID of this locale.</returns>
        public int lcid { get { return mSdlxLcid; } }

        /// <returns>Code of this locale.</returns>
        public string code { get { return mCode; } }

        /// <returns>Description of this locale.</returns>
        public string desc { get { return mDesc; } }

        /// <summary>
        /// Get locale with given lcid
        /// </summary>
        /// <param name="lcid">LCID of locale.</param>
        /// <returns>locale that has the matching lcid. Throws Exception in case none is found.
        /// </returns>
        public static locale fromLCID(int lcid) {
            // Linear scan in table order; the first locale with a matching LCID is returned.
            foreach (locale loc in locales)
                if (loc.lcid == lcid)
                    return loc;

            // An unknown LCID throws. Execute catches this and logs the whole entry as failed,
            // while in CreateTermbaseDefinition it makes the method return null.
            throw new Exception(String.Format(Garletor.MultiTerm.Convert.Utility.Localization.GetString("locale.nexistlcid"), lcid));
        }

        /// <summary>
        /// Get locale with given code
        /// </summary>
        /// <param name="code">Code of locale.</param>
        /// <returns>locale that has the matching code. Throws Exception in case none is found.
        /// </returns>
        public static locale fromCode(string code) {
            // The comparison ignores case, so "en-us" finds EN-US. Codes are not unique: ES-XM and
            // ES-XY both have code ES-EM, and the scan returns the first one, LCID 1234.
            foreach (locale loc in locales)
                if (String.Compare(loc.code, code, true) == 0)
                    return loc;

            // The message is taken from the localized resource key, with the requested code filled
            // in.
            throw new Exception(String.Format(Garletor.MultiTerm.Convert.Utility.Localization.GetString("locale.nexistcode"), code));
        }

        // known locales; the second argument is the "sdlxcode" of the locale.

        private static locale[] locales =
        {
            new locale( 1078, "AF", "AF", "Afrikaans"),
            new locale( 14337, "AR-AE", "AR-AE", "Arabic (U.A.E)" ),
            new locale( 15361, "AR-BH", "AR-BH", "Arabic (Bahrain)" ),
            new locale( 5121, "AR-DZ", "AR-DZ", "Arabic (Algeria)" ),
            new locale( 3073, "AR-EG", "AR-EG", "Arabic (Egypt)" ),
            new locale( 2049, "AR-IQ", "AR-IQ", "Arabic (Iraq)" ),
            new locale( 11265, "AR-JO", "AR-JO", "Arabic (Jordan)" ),
            new locale( 13313, "AR-KW", "AR-KW", "Arabic (Kuwait)" ),
            new locale( 12289, "AR-LB", "AR-LB", "Arabic (Lebanon)" ),
            new locale( 4097, "AR-LY", "AR-LY", "Arabic (Libya)" ),
            new locale( 6145, "AR-MA", "AR-MA", "Arabic (Morocco)" ),
            new locale( 8193, "AR-OM", "AR-OM", "Arabic (Oman)" ),
            new locale( 16385, "AR-QA", "AR-QA", "Arabic (Qatar)" ),
            new locale( 1025, "AR-SA", "AR-SA", "Arabic (Saudi Arabia)" ),
            new locale( 10241, "AR-SY", "AR-SY", "Arabic (Syria)" ),
            new locale( 7169, "AR-TN", "AR-TN", "Arabic (Tunisia)" ),
            new locale( 9217, "AR-YE", "AR-YE", "Arabic (Yemen)" ),
            new locale( 1068, "AZ-XC", "AZ-CY", "Azeri (Cyrillic)" ),
            new locale( 2092, "AZ-XE", "AZ-LT", "Azeri (Latin)" ),
            new locale( 1059, "BE", "BE", "Byelorussian" ),
            new locale( 1026, "BG", "BG", "Bulgarian" ),
            new locale( 1027, "CA", "CA", "Catalan" ),
            new locale( 1029, "CS", "CS", "Czech" ),
            new locale( 3066, "CY", "GA-WA", "Welsh" ),
            new locale( 1030, "DA", "DA", "Danish" ),
            new locale( 1031, "DE", "DE-DE", "German (Germany)" ),
            new locale( 3079, "DE-AT", "DE-AT", "German (Austria)" ),
            new locale( 2055, "DE-CH", "DE-CH", "German (Switzerland)" ),
            new locale( 5127, "DE-LI", "DE-LI", "German (Liechtenstein)" ),
            new locale( 4103, "DE-LU", "DE-LU", "German (Luxembourg)" ),
            new locale( 1032, "EL", "EL", "Greek" ),
            new locale( 3081, "EN-AU", "EN-AU", "English (Australia)" ),
            new locale( 10249, "EN-BZ", "EN-BZ", "English (Belize)" ),
            new locale( 4105, "EN-CA", "EN-CA", "English (Canada)" ),
            new locale( 2057, "EN-GB", "EN-GB", "English (Britain)" ),
            new locale( 6153, "EN-IE", "EN-IE", "English (Ireland)" ),
            new locale( 8201, "EN-JM", "EN-JM", "English (Jamaica)" ),
            new locale( 5129, "EN-NZ", "EN-NZ", "English (New Zealand)" ),
            new locale( 11273, "EN-TR", "EN-TT", "English (Trinidad)" ),
            new locale( 1033, "EN-US", "EN-US", "English (United States)" ),
            new locale( 7177, "EN-ZA", "EN-ZA", "English (South Africa)" ),
            new locale( 1034, "ES", "ES-ES", "Spanish" ),
            new locale( 11274, "ES-AR", "ES-AR", "Spanish (Argentina)" ),
            new locale( 16394, "ES-BO", "ES-BO", "Spanish (Bolivia)" ),
            new locale( 13322, "ES-CN", "ES-CL", "Spanish (Chile)" ),
            new locale( 9226, "ES-CO", "ES-CO", "Spanish (Colombia)" ),
            new locale( 5130, "ES-CR", "ES-CR", "Spanish (Costa Rica)" ),
            new locale( 7178, "ES-DO", "ES-DO", "Spanish (Dominican Republic)" ),
            new locale( 12298, "ES-EC", "ES-EC", "Spanish (Ecuador)" ),
            new locale( 4106, "ES-GT", "ES-GT", "Spanish (Guatemala)" ),
            new locale( 18442, "ES-HN", "ES-HN", "Spanish (Honduras)" ),
            new locale( 2058, "ES-MX", "ES-MX", "Spanish (Mexican)" ),
            new locale( 19466, "ES-NI", "ES-NI", "Spanish (Nicaragua)" ),
            new locale( 6154, "ES-PA", "ES-PA", "Spanish (Panama)" ),
            new locale( 10250, "ES-PE", "ES-PE", "Spanish (Peru)" ),
            new locale( 20490, "ES-PR", "ES-PR", "Spanish (Puerto Rico)" ),
            new locale( 15370, "ES-PY", "ES-PY", "Spanish (Paraguay)" ),
            new locale( 17418, "ES-SV", "ES-SV", "Spanish (El Salvador)" ),
            new locale( 14346, "ES-UY", "ES-UY", "Spanish (Uruguay)" ),
            new locale( 8202, "ES-VE", "ES-VE", "Spanish (Venezuela)" ),
            new locale( 1134, "ES-XL", "ES", "Spanish -Latin America-" ),
            new locale( 1234, "ES-XM", "ES-EM", "Spanish -International-" ),
            new locale( 3082, "ES-XY", "ES-EM", "Spanish -Modern-" ),
            new locale( 1061, "ET", "ET", "Estonian" ),
            new locale( 1069, "EU", "EU", "Basque" ),
            new locale( 1065, "FA", "FA", "Farsi" ),
            new locale( 1035, "FI", "FI", "Finnish" ),
            new locale( 1080, "FO", "FO", "Faeroese" ),
            new locale( 1036, "FR", "FR-FR", "French (France)" ),
            new locale( 2060, "FR-BE", "FR-BE", "French (Belgium)" ),
            new locale( 3084, "FR-CA", "FR-CA", "French (Canada)" ),
            new locale( 4108, "FR-CH", "FR-CH", "French (Switzerland)" ),
            new locale( 5132, "FR-LU", "FR-LU", "French (Luxembourg)" ),
            new locale( 1037, "HE", "IW", "Hebrew" ),
            new locale( 1050, "HR", "SH-HR", "Croatian" ),
            new locale( 1038, "HU", "HU", "Hungarian" ),
            new locale( 1057, "IN", "ID", "Indonesian" ),
            new locale( 1039, "IS", "IS", "Icelandic" ),
            new locale( 1040, "IT", "IT-IT", "Italian" ),
            new locale( 2064, "IT-CH", "IT-CH", "Italian (Switzerland)" ),
            new locale( 1041, "JA", "JA", "Japanese" ),
            new locale( 1042, "KO", "KO-KR", "Korean" ),
            new locale( 1063, "LT", "LT", "Lithuanian" ),
            new locale( 1062, "LV", "LV", "Latvian" ),
            new locale( 2110, "MS-BX", "MS-BN", "Malay (Brunei Darussalam)" ),
            new locale( 1086, "MS-MY", "MS-MY", "Malay (Malaysia)" ),
            new locale( 1043, "NL", "NL-NL", "Dutch (Netherlands)" ),
            new locale( 2067, "NL-BE", "NL-BE", "Dutch (Belgium)" ),
            new locale( 1044, "NO-NO", "NO-NO", "Norwegian (Bokm�l)" ),
            new locale( 2068, "NO-XY", "NO-NY", "Norwegian (Nynorsk)" ),
            new locale( 1045, "PL", "PL", "Polish" ),
            new locale( 2070, "PT", "PT-PT", "Portuguese (Portugal)" ),
            new locale( 1046, "PT-BR", "PT-BR", "Portuguese (Brazil)" ),
            new locale( 1048, "RO", "RO-RO", "Romanian" ),
            new locale( 1049, "RU", "RU-RU", "Russian" ),
            new locale( 1051, "SK", "SK", "Slovak" ),
            new locale( 1060, "SL", "SL", "Slovenian" ),
            new locale( 1052, "SQ", "SQ", "Albanian" ),
            new locale( 2074, "SR", "SH-YU", "Serbian (Latin)" ),
            new locale( 1053, "SV", "SV-SE", "Swedish" ),
            new locale( 2331, "SZ", "SE", "Sami (Lappish)" ),
            new locale( 1054, "TH", "TH", "Thai" ),
            new locale( 2328, "TL", "TL", "Tagalog" ),
            new locale( 1055, "TR", "TR", "Turkish" ),
            new locale( 1058, "UK", "UK", "Ukrainian" ),
            new locale( 1056, "UR", "UR", "Urdu" ),
            new locale( 1066, "VI", "VI", "Vietnamese" ),
            new locale( 2052, "ZH-CN", "ZH-CN", "Chinese (PRC)" ),
            new locale( 3076, "ZH-HK", "ZH-HK", "Chinese (Hong Kong)" ),
            new locale( 4100, "ZH-SG", "ZH-SG", "Chinese (Singapore)" ),
            new locale( 1028, "ZH-TW", "ZH-TW", "Chinese (Taiwan)" )
        };
    }

    /// <summary>
    /// UniqueId in the base class reads the first GuidAttribute of the runtime type, so this value
    /// is the identity reported for this plugin.
    /// </summary>
    [Guid( "D2BCC9F8-8898-4c9f-9A39-34E887703192" )]
    public class SelsaViaDesktopToMtix : SelsaViaToMtiX {

        /// <summary>
        /// The base constructor initialises the shared localization resources under a static mutex
        /// before any plugin string is looked up.
        /// </summary>
        public SelsaViaDesktopToMtix() : base() {
        }

        /// <summary>
        /// Called by Init right after the connection opens; returning false makes Init throw the
        /// invalidfile message and dispose the connection.
        /// </summary>
        public override bool isValidDatabase( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // Only a GDSettings table whose first row holds GDVersion 1 is accepted.
            cmd.CommandText = "select GDVersion from GDSettings";

            try {
                // ExecuteScalar reads the first column of the first row. A missing table, an empty
                // table (null result) or non-numeric text all raise exceptions, which the catch
                // turns into false.
                return int.Parse( cmd.ExecuteScalar().ToString() ) == 1 ? true : false;
            }
            catch {
                return false;
            }
        }

        public override OleDbCommand selectConceptIds( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // DISTINCT gives one id per concept even when the concept has many term rows.
            // PreProcess stores each id as text, and Execute int.Parses it before binding it.
            cmd.CommandText = "SELECT DISTINCT conceptid FROM GDMain";
            return cmd;
        }

        public override OleDbCommand selectConceptData( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // Column positions matter: Execute reads column 0 as the LCID, column 2 as the term,
            // and columns 3 to 6 as creator, creation date, modifier and modification date. The
            // dates become text that Execute parses with the "s" pattern; a value it cannot parse
            // blanks that user. Because of the inner joins, a term row appears only when both its
            // creating and its modifying user exist in GDUser.
            cmd.CommandText =
@"SELECT
  GDMain.LCID, GDMain.LangIndex, GDMain.GDString,
  userCreated.Username, format(GDMain.DateCreated, ""yyyy-mm-ddTHH:MM:SS""),
  userModified.Username, format(GDMain.DateModified, ""yyyy-mm-ddTHH:MM:SS"")
FROM
  GDMain, GDUser userCreated, GDUser userModified
WHERE
  GDMain.ConceptID = ?
  AND userCreated.UserID = GDMain.UserIDCreated
  AND userModified.UserID = GDMain.UserIDModified
ORDER BY
  GDMain.LCID, GDMain.LangIndex, GDMain.GDString";
            // OLE DB binds ? by position, so this single parameter fills the ConceptID
            // placeholder; Execute sets Parameters[0] to each concept id before running the
            // command.
            cmd.Parameters.Add( "conceptid", OleDbType.Integer );
            return cmd;
        }

        /// <summary>
        /// Each command returns LCID, LangIndex, term, field name and value, in that order. For
        /// each concept, Execute runs all of the commands and attaches every row as a field on the
        /// matching term, which selectConceptData must already have produced.
        /// </summary>
        public override OleDbCommand[] selectFieldData( OleDbConnection conn ) {

            // Two queries: free text values, and picklist values resolved through GDAttributes to
            // their text.
            OleDbCommand[] cmds = new OleDbCommand[ 2 ];

            cmds[ 0 ] = conn.CreateCommand();
            // Joining on ConceptID, LCID and LangIndex ties each text value to the term row it
            // belongs to within the concept.
            cmds[ 0 ].CommandText =
@"SELECT
  GDMain.LCID, GDMain.LangIndex, GDMain.GDString,
  GDFields.FieldName, GDTextValues.TextValue
FROM
  GDMain, GDTextValues, GDFields
WHERE
  GDMain.ConceptID = ?
  AND GDTextValues.ConceptID = GDMain.ConceptID
  AND GDTextValues.LCID = GDMain.LCID
  AND GDTextValues.LangIndex = GDMain.LangIndex
  AND GDFields.FieldID = GDTextValues.FieldID
ORDER BY
  GDMain.LCID, GDMain.LangIndex, GDMain.GDString";

            cmds[ 1 ] = conn.CreateCommand();
            // Matching both FieldID and ValueID selects the attribute text, so the value emitted
            // is the picklist entry rather than its id.
            cmds[ 1 ].CommandText =
@"SELECT
  GDMain.LCID, GDMain.LangIndex, GDMain.GDString,
  GDFields.FieldName, GDAttributes.AttributeValue
FROM
  GDMain, GDAttributeValues, GDFields, GDAttributes
WHERE
  GDMain.ConceptID = ?
  AND GDAttributeValues.ConceptID = GDMain.ConceptID
  AND GDAttributeValues.LCID = GDMain.LCID
  AND GDAttributeValues.LangIndex = GDMain.LangIndex
  AND GDFields.FieldID = GDAttributeValues.FieldID
  AND GDAttributes.FieldID = GDAttributeValues.FieldID
  AND GDAttributes.ValueID = GDAttributeValues.ValueID
ORDER BY
  GDMain.LCID, GDMain.LangIndex, GDMain.GDString";

            // Each command has exactly one ? placeholder, so each gets one integer parameter,
            // which PreProcess prepares and Execute fills.
            foreach ( OleDbCommand cmd in cmds )
                cmd.Parameters.Add( "conceptid", OleDbType.Integer );

            return cmds;
        }

        public override OleDbCommand selectLcids( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // CreateTermbaseDefinition turns each LCID into an index through locale.fromLCID, so
            // one LCID missing from the locale table makes the whole definition null.
            cmd.CommandText =
@"SELECT DISTINCT
  LCID
FROM
  GDLanguages";
            return cmd;
        }

        public override OleDbCommand selectFields( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // CreateTermbaseDefinition int.Parses the second and third columns. The type code goes
            // through mtFieldTypeFromGarletorTbFieldType, and any nonzero third value sets
            // IsMultiple. FieldID order sets the order of the resulting field definitions.
            cmd.CommandText =
@"SELECT
  FieldName, FieldType, AllowMultiple
FROM
  GDFields
ORDER BY
  FieldID";
            return cmd;
        }

        public override OleDbCommand selectFieldPicklistValues( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // Prepared once in CreateTermbaseDefinition and run for each field whose mapped type
            // is Picklist, with the field label bound to ?.
            cmd.CommandText =
@"SELECT
  GDAttributes.AttributeValue
FROM
  GDFields, GDAttributes
WHERE
  GDFields.FieldName = ?
  AND GDAttributes.FieldID = GDFields.FieldID";

            // The single positional parameter is declared as VarChar with size 255 and receives
            // the field label.
            cmd.Parameters.Add( "FieldName", OleDbType.VarChar, 255 );
            return cmd;
        }

        /// <summary>
        /// Codes 0 and 4 give Text, 1 gives DateTime, 2 gives Picklist and 8 gives Number. Any
        /// other code, for example 3, throws a bare Exception; CreateTermbaseDefinition catches it
        /// and returns null, so no definition is built.
        /// </summary>
        public override TermbaseDefinition.FieldTypes mtFieldTypeFromGarletorTbFieldType( int t ) {
            switch ( t ) {
                case 0: return TermbaseDefinition.FieldTypes.Text; // 'can mean entry : should be text'
                case 1: return TermbaseDefinition.FieldTypes.DateTime; // date
                case 2: return TermbaseDefinition.FieldTypes.Picklist; // picklist
                case 4: return TermbaseDefinition.FieldTypes.Text; // wizard
                case 8: return TermbaseDefinition.FieldTypes.Number; // numeric
            }

            throw new Exception();
        }
    }

    /// <summary>
    /// This GUID differs from the desktop plugin's, so UniqueId tells the two plugins apart.
    /// </summary>
    [Guid( "5E5DCFA8-C9B4-4e91-A845-2000AAD5EBBC" )]
    public class SelsaViaOnlineToMtix : SelsaViaToMtiX {

        public SelsaViaOnlineToMtix()
            : base() {
        }

        /// <summary>
        /// Runs at Init, just like the desktop check.
        /// </summary>
        public override bool isValidDatabase( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // Only a TBSystem table whose first row holds Version 1 is accepted; any query, null
            // or parse failure in the try below counts as not valid.
            cmd.CommandText = "select Version from TBSystem";

            try {
                return int.Parse( cmd.ExecuteScalar().ToString() ) == 1 ? true : false;
            }
            catch {
                return false;
            }
        }

        public override OleDbCommand selectConceptIds( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // Same role as the desktop query, but read from TBMain.
            cmd.CommandText = "SELECT DISTINCT conceptid FROM TBMain";
            return cmd;
        }

        public override OleDbCommand selectConceptData( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // The four empty-string columns keep the seven-column layout that Execute reads by
            // position. Parsing the empty dates fails, so every term gets blank creator and
            // modifier names, and the concept's overall history is never written because no
            // creator is ever found.
            cmd.CommandText =
@"SELECT
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString,
  '', '', '', ''
FROM
  TBMain
WHERE
  TBMain.ConceptID = ?
ORDER BY
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString";
            // The one positional parameter receives the concept id in Execute.
            cmd.Parameters.Add( "conceptid", OleDbType.Integer );
            return cmd;
        }

        /// <summary>
        /// Same row layout as the desktop version, but spread over four value tables.
        /// </summary>
        public override OleDbCommand[] selectFieldData( OleDbConnection conn ) {

            // Four queries: text, picklist attribute, date and number values.
            OleDbCommand[] cmds = new OleDbCommand[ 4 ];

            cmds[ 0 ] = conn.CreateCommand();
            // The joins on ConceptID, LCID and LangIndex bind each text value to its own term row.
            cmds[ 0 ].CommandText =
@"SELECT
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString,
  TBFields.FieldName, TBTextValues.TextValue
FROM
  TBMain, TBTextValues, TBFields
WHERE
  TBMain.ConceptID = ?
  AND TBTextValues.ConceptID = TBMain.ConceptID
  AND TBTextValues.LCID = TBMain.LCID
  AND TBTextValues.LangIndex = TBMain.LangIndex
  AND TBFields.FieldID = TBTextValues.FieldID
ORDER BY
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString";

            cmds[ 1 ] = conn.CreateCommand();
            // ConceptID and ValueID together resolve each stored picklist reference to its
            // attribute text.
            cmds[ 1 ].CommandText =
@"SELECT
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString,
  TBFields.FieldName, TBAttributes.AttributeValue
FROM
  TBMain, TBAttributeValues, TBFields, TBAttributes
WHERE
  TBMain.ConceptID = ?
  AND TBAttributeValues.ConceptID = TBMain.ConceptID
  AND TBAttributeValues.LCID = TBMain.LCID
  AND TBAttributeValues.LangIndex = TBMain.LangIndex
  AND TBFields.FieldID = TBAttributeValues.FieldID
  AND TBAttributes.FieldID = TBAttributeValues.FieldID
  AND TBAttributes.ValueID = TBAttributeValues.ValueID
ORDER BY
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString";

            cmds[ 2 ] = conn.CreateCommand();
            // Dates are formatted to text here; Execute stores field values as strings without
            // parsing them as dates.
            cmds[ 2 ].CommandText =
@"SELECT
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString,
  TBFields.FieldName, format(TBDateValues.DateValue, ""yyyy-mm-ddTHH:MM:SS"")
FROM
  TBMain, TBDateValues, TBFields
WHERE
  TBMain.ConceptID = ?
  AND TBDateValues.ConceptID = TBMain.ConceptID
  AND TBDateValues.LCID = TBMain.LCID
  AND TBDateValues.LangIndex = TBMain.LangIndex
  AND TBFields.FieldID = TBDateValues.FieldID
ORDER BY
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString";

            cmds[ 3 ] = conn.CreateCommand();
            // Number values are read back through ToString and passed through tryDecode like every
            // other field value.
            cmds[ 3 ].CommandText =
@"SELECT
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString,
  TBFields.FieldName, TBNumberValues.NumberValue
FROM
  TBMain, TBNumberValues, TBFields
WHERE
  TBMain.ConceptID = ?
  AND TBNumberValues.ConceptID = TBMain.ConceptID
  AND TBNumberValues.LCID = TBMain.LCID
  AND TBNumberValues.LangIndex = TBMain.LangIndex
  AND TBFields.FieldID = TBNumberValues.FieldID
ORDER BY
  TBMain.LCID, TBMain.LangIndex, TBMain.TextString";

            // Every one of the four commands has a single ? and gets the same integer parameter.
            foreach ( OleDbCommand cmd in cmds )
                cmd.Parameters.Add( "conceptid", OleDbType.Integer );

            return cmds;
        }

        public override OleDbCommand selectLcids( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // Each distinct LCID becomes one index of the termbase definition.
            cmd.CommandText =
@"SELECT DISTINCT
  LCID
FROM
  TBLanguages";
            return cmd;
        }

        public override OleDbCommand selectFields( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // format(AllowMultiple, "0") returns the flag as digit text so that the int.Parse in
            // CreateTermbaseDefinition accepts it; the desktop query reads that column
            // unformatted.
            cmd.CommandText =
@"SELECT
  FieldName, FieldType, format(AllowMultiple, ""0"")
FROM
  TBFields
ORDER BY
  FieldID";
            return cmd;
        }

        public override OleDbCommand selectFieldPicklistValues( OleDbConnection conn ) {
            OleDbCommand cmd = conn.CreateCommand();
            // Same result as the desktop picklist query; the field label is still the only ?
            // parameter.
            cmd.CommandText =
@"SELECT
  TBAttributes.AttributeValue
FROM
  TBFields, TBAttributes
WHERE
  TBAttributes.FieldID = TBFields.FieldID
  AND TBFields.FieldName = ?";

            // The label parameter is declared VarChar with size 255, matching the desktop plugin.
            cmd.Parameters.Add( "FieldName", OleDbType.VarChar, 255 );
            return cmd;
        }

        /// <summary>
        /// Identical mapping to the desktop plugin's; unknown codes throw, and
        /// CreateTermbaseDefinition then returns null.
        /// </summary>
        public override TermbaseDefinition.FieldTypes mtFieldTypeFromGarletorTbFieldType( int t ) {
            switch ( t ) {
                case 0: return TermbaseDefinition.FieldTypes.Text; // 'can mean entry : should be text'
                case 1: return TermbaseDefinition.FieldTypes.DateTime; // date
                case 2: return TermbaseDefinition.FieldTypes.Picklist; // picklist
                case 4: return TermbaseDefinition.FieldTypes.Text; // wizard
                case 8: return TermbaseDefinition.FieldTypes.Number; // numeric
            }

            throw new Exception();
        }
    }

}
