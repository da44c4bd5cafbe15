/*
 * Implements the translation-memory storage interface on an Oracle database through
 * System.Data.OracleClient, with most operations mapped onto one stored procedure call. A static
 * factory validates a container and turns it into a connection string. The instance methods build
 * a command with CreateCommand, bind named parameters and run it. They then read a function result
 * through retVal, or an output ref cursor that is handed to a base-class reader, or nothing.
 * Schema creation and removal run embedded SQL scripts statement by statement, and a per-instance
 * flag caches the check of the code version against the VERSION parameter stored in the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    [SuppressMessage( "Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Is disopsed in base class" )]
    internal partial class OracleStorage : DbStorage, IStorage
    {
        /// <summary>
        /// The version of this code
        /// </summary>
        private static readonly string _CurrentVersion = "8.03";

        /// <summary>
        /// Whether version in database has matched version implemented by this assembly.
        /// </summary>
        private bool _VersionChecked;

        #region Initialization

        /// <summary>
        /// Create an instance with the informations in the container.
        /// </summary>
        /// <param name="container">Must have all the informtions</param>
        public static OracleStorage Create( DatabaseContainer container )
        {
            // The container is checked and converted by BuildConnectionString before the
            // constructor runs, so an invalid container throws here and no instance is created.
            return new OracleStorage( BuildConnectionString( container ) );
        }

        /// <summary>
        /// Build a connection string with the informatsion in the container
        /// </summary>
        /// <param name="container">must have the full information</param>
        /// <returns>built connection string</returns>
        public static string BuildConnectionString( DatabaseContainer container )
        {
            // A null container throws ArgumentNullException without a parameter name; a null
            // ProviderId is checked next and throws ArgumentException.
            if( null == container )
            {
                throw new ArgumentNullException();
            }

            if( null == container.ProviderId )
            {
                throw new ArgumentException( "container.ProviderId is null" );
            }

            // The provider id is trimmed and lowercased before the case-insensitive comparison. A
            // value such as "  System.Data.OracleClient " is therefore accepted, and any other
            // provider name is rejected.
            String providerId = container.ProviderId.Trim().ToLowerInvariant();

            if( !providerId.Equals( "system.data.oracleclient", StringComparison.InvariantCultureIgnoreCase ) )
            {
                throw new ArgumentException( "container.ProviderId is invalid for this storage implementation" );
            }

            OracleConnectionStringBuilder builder = new OracleConnectionStringBuilder();

            // The server name becomes the Oracle data source; apart from it, only the credentials
            // or the integrated-security switch reach the connection string.
            builder.DataSource = container.Server;

            bool integratedSecurity = container.UseIntegratedSecurity;

            // With integrated security, the user id and password in the container are ignored;
            // without it, both are copied into the builder as given.
            if( integratedSecurity )
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = container.UserId;
                builder.Password = container.Password;
            }

            // Enlist=false keeps connections from joining an ambient System.Transactions
            // transaction automatically.
            builder.Enlist = false;
            return builder.ConnectionString;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Can or should a TM be deleted if it is not empty?
        /// </summary>
        public bool DeleteTMRequiresEmptyTM
        {
            get
            {
                return true; // no cascading deletes yet
            }
        }

        /// <summary>
        /// Indicates whether this storage instance is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Create a command that is connected to this storage
        /// </summary>
        /// <param name="cmdText">the sql statement or text</param>
        /// <returns>ready to use command</returns>
        private OracleCommand CreateCommand( string cmdText )
        {
            // A null or empty text yields a command with no text, so callers such as
            // ExecuteSchemaCommand can set CommandText per statement. In both cases
            // InitializeCommand from the base class is applied before the command is returned, and
            // each caller here disposes the command with using.
            OracleCommand cmd =
                string.IsNullOrEmpty( cmdText )
                    ? new OracleCommand()
                    : new OracleCommand( cmdText );
            InitializeCommand( cmd );
            return cmd;
        }

        /// <summary>
        /// Add one parameter for returning an oracle cursor
        /// </summary>
        /// <param name="cmd">the command</param>
        private void AddOutCursor( OracleCommand cmd )
        {
            // The procedure opens a ref cursor into out_c, and the base-class readers take it as
            // the command's result set. The name must match the procedure's parameter, because
            // OracleClient binds stored-procedure parameters by name.
            cmd.Parameters.Add( "out_c", OracleType.Cursor ).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Binds four output ref cursors, out_c1 to out_c4, on the attribute-value command used by
        /// GetTus, GetTu and the three searches; each cursor reaches the base-class reader as its
        /// own result set.
        /// </summary>
        private void Add4Cursors( OracleCommand cmd )
        {
            cmd.Parameters.Add( "out_c1", OracleType.Cursor ).Direction = ParameterDirection.Output;
            cmd.Parameters.Add( "out_c2", OracleType.Cursor ).Direction = ParameterDirection.Output;
            cmd.Parameters.Add( "out_c3", OracleType.Cursor ).Direction = ParameterDirection.Output;
            cmd.Parameters.Add( "out_c4", OracleType.Cursor ).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Create database schema by executing an external SQL script.
        /// </summary>
        /// <param name="schemaName">the name of the schema SQL script embedded as a resource</param>
        /// <param name="ignoreErrors">whether or not to ignore errors</param>
        [SuppressMessage(
            "Microsoft.Security",
            "CA2100:Review SQL queries for security vulnerabilities",
            Justification = "False positive - SQL script from file" )]
        private void ExecuteSchemaCommand( string schemaName, bool ignoreErrors )
        {
            // The embedded script is read as a list of separate commands, with "---" passed as the
            // separator, because one OracleCommand runs one statement or block at a time.
            string[] commands = ReadSchemaCommands( schemaName, @"---" );
            // One command object is reused for every statement; only CommandText changes between
            // executions.
            using( OracleCommand cmd = CreateCommand( null ) )
            {
                foreach( string command in commands )
                {
                    // Slashes, semicolons and line breaks are stripped from both ends, because a
                    // plain SQL statement sent through OracleClient must not carry its terminator.
                    cmd.CommandText = command.Trim( '/', ';', '\n', '\r' );
                    // A CREATE OR REPLACE PACKAGE text is PL/SQL, whose closing END needs its
                    // semicolon, so the one removed by the trim is put back. Carriage returns
                    // inside the package source are turned into spaces, which leaves line feeds as
                    // the only line breaks. Contains is case-sensitive, so only the upper-case
                    // spelling triggers this, and PACKAGE BODY texts match as well.
                    if( cmd.CommandText.Contains( "REPLACE PACKAGE" ) )
                    {
                        cmd.CommandText += ';';
                        cmd.CommandText = cmd.CommandText.Replace( '\r', ' ' );
                    }
                    // When ignoreErrors is set, a failing statement is skipped and the loop
                    // continues, so DropSchema can run against a partial or missing schema.
                    // Otherwise the first OracleException ends the script, and the DDL statements
                    // already run stay applied, since Oracle commits DDL as it goes.
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch( OracleException )
                    {
                        if( false == ignoreErrors )
                        {
                            throw;
                        }
                    }
                }
            }
        }

        #endregion

        #region Database schema

        /// <summary>
        /// There is nothing to flush: each method here runs its command before returning, so this
        /// class holds no writes back.
        /// </summary>
        public void Flush()
        {
        }

        /// <summary>
        /// Create database schema.
        /// </summary>
        void IStorage.CreateSchema()
        {
            // The script is an embedded resource looked up by its full manifest name, so moving or
            // renaming the SQL file changes the name this string must match.
            ExecuteSchemaCommand( "Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.SQL.CreateSchemaOracle.sql", false ); // do not ignore errors
        }

        /// <summary>
        /// Drop database schema.
        /// </summary>
        void IStorage.DropSchema()
        {
            // Errors are ignored so that the drop also works when some objects were never created.
            ExecuteSchemaCommand( "Garletor.LanguagePlatform.TranslationMemoryImpl.Storage.SQL.DropSchemaOracle.sql", true ); // ignore errors
        }

        public bool SchemaExists()
        {
            // all_objects lists the objects the current user can see in any schema, so a
            // TRANSLATION_MEMORIES table owned by another visible schema also counts. The name is
            // upper-case because Oracle stores unquoted identifiers that way.
            const string cmdText = "SELECT COUNT(*) FROM all_objects WHERE object_name = 'TRANSLATION_MEMORIES' and object_type = 'TABLE'";

            using( OracleCommand cmd = CreateCommand( cmdText ) )
            {
                // Oracle returns COUNT(*) as NUMBER, which OracleClient gives back as Decimal, so
                // the unboxing cast must be to Decimal; a direct cast to int would throw
                // InvalidCastException.
                Decimal tableCount = (Decimal)cmd.ExecuteScalar();
                return tableCount > 0;
            }
        }

        /// <summary>
        /// The comparison runs once per instance: after a match, the flag short-circuits later
        /// calls. A mismatch throws and leaves the flag false, so the next call queries the
        /// database again.
        /// </summary>
        private void CheckVersion()
        {
            if( _VersionChecked )
            {
                return; // already checked in this connection
            }

            // GetVersion reads the VERSION name-value pair through the get_parameter function.
            string storageVersion = GetVersion();

            // This is an ordinal, case-insensitive string comparison, not a numeric one. With code
            // version 8.03, a stored 8.04 gives a negative result and EngineOutdated, a stored
            // 8.02 gives a positive result and DatabaseOutdated, and only an equal string passes.
            int result = StringComparer.OrdinalIgnoreCase.Compare( _CurrentVersion, storageVersion );
            if( result < 0 )
            {
                // code is outdated
                throw new LanguagePlatformException( ErrorCode.EngineOutdated );
            }

            if( result != 0 )
            {
                // schema is outdated
                throw new LanguagePlatformException( ErrorCode.DatabaseOutdated );
            }

            _VersionChecked = true;
        }

        #endregion

        #region Global access to name-value pairs

        /// <summary>
        /// Get the value of a parameter from the parameter storage
        /// </summary>
        /// <param name="name">the name of the parameter to get</param>
        /// <returns>null of the parameter does not exist</returns>
        public string GetParameter( string name )
        {
            // get_parameter is called as a function. Its result comes back through the ReturnValue
            // parameter retVal, and this overload binds only p_name, with no TM id.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_parameter" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = name;
                // A string output needs a size; 2000 characters is the most that is read back.
                cmd.Parameters.Add( "retVal", OracleType.NVarChar, 2000 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();
                return cmd.Parameters[ "retVal" ].Value.ToString();
            }
        }

        /// <summary>
        /// Get the value of a TM parameter from the parameter storage
        /// </summary>
        /// <param name="tmId">the translation memory id</param>
        /// <param name="name">the name of the parameter to get</param>
        /// <returns>null of the parameter does not exist</returns>
        public string GetParameter( int tmId, string name )
        {
            // This is the same function as the global overload with p_tm_id added, so the name is
            // looked up for one TM.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_parameter" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = name;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "retVal", OracleType.NVarChar, 2000 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();
                return cmd.Parameters[ "retVal" ].Value.ToString();
            }
        }

        /// <summary>
        /// Set the value of a parameter in the parameter storage
        /// </summary>
        /// <param name="name">the name of the parameter to set</param>
        /// <param name="value">the value of the parameter to set</param>
        public void SetParameter( string name, string value )
        {
            // Both arguments are checked before any command is built. Only null is rejected, so an
            // empty name or value passes.
            if( null == name )
            {
                throw new ArgumentNullException( "name" );
            }
            if( null == value )
            {
                throw new ArgumentNullException( "value" );
            }

            // set_parameter returns nothing, so no retVal is bound. Whether the name is inserted
            // or overwritten is left to the procedure.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.set_parameter" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = name;
                cmd.Parameters.Add( "p_value", OracleType.NVarChar ).Value = value;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Set the value of a TM parameter in the parameter storage
        /// </summary>
        /// <param name="tmId">the translation memory id</param>
        /// <param name="name">the name of the parameter to set</param>
        /// <param name="value">the value of the parameter to set</param>
        public void SetParameter( int tmId, string name, string value )
        {
            if( null == name )
            {
                throw new ArgumentNullException( "name" );
            }
            if( null == value )
            {
                throw new ArgumentNullException( "value" );
            }

            // p_tm_id ties the value to one TM. The parameters are added in a different order from
            // the global overload, which is harmless because binding is by name.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.set_parameter" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = name;
                cmd.Parameters.Add( "p_value", OracleType.NVarChar ).Value = value;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Get database version
        /// </summary>
        /// <returns>the version of the database</returns>
        public override string GetVersion()
        {
            // VERSION is the entry that CheckVersion compares with the version constant of this
            // code.
            return GetParameter( "VERSION" );
        }

        #endregion

        #region Basic capability information

        public override bool HasGuids()
        {
            return false;
        }

        #endregion

        #region Resource table access

        public List<Resource> GetResources( bool includeData )
        {
            // The schema version is verified before reading, so the first call on an instance may
            // throw EngineOutdated or DatabaseOutdated.
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_resources" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                AddOutCursor( cmd );
                // The base-class helper reads the cursor and builds the Resource list, passing
                // includeData along.
                return GetResources( cmd, includeData );
            }
        }

        public List<Resource> GetResources( int tmId, bool includeData )
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_resources" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The same procedure is given p_tm_id, which selects the resources for one TM.
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                AddOutCursor( cmd );
                return GetResources( cmd, includeData );
            }
        }

        public int GetResourcesWriteCount()
        {
            return -1; // not supported right now
        }

        public Resource GetResource( int key, bool includeData )
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_resources" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // p_id selects a single resource, and the base helper builds one Resource from the
                // cursor.
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = key;
                AddOutCursor( cmd );
                return GetResource( cmd, includeData );
            }
        }

        public bool AddResource( Resource resource )
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.add_resource" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The enum is stored as its integer value and the GUID as its string form.
                cmd.Parameters.Add( "p_type", OracleType.Int32 ).Value = (int)resource.Type;
                cmd.Parameters.Add( "p_guid", OracleType.NVarChar ).Value = resource.Guid.ToString();
                cmd.Parameters.Add( "p_data", OracleType.Blob ).Value = resource.Data;
                // p_language is bound only when the resource has a language; otherwise the
                // parameter is left off and the procedure's default applies.
                if( null != resource.Language )
                {
                    cmd.Parameters.Add( "p_language", OracleType.NVarChar ).Value = resource.Language;
                }
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;

                try
                {
                    cmd.ExecuteNonQuery();
                    // The new row id comes back as the function result and is written into the
                    // caller's object. On a duplicate, the exception path skips this line, so Id
                    // keeps its old value.
                    resource.Id = (int)cmd.Parameters[ "retVal" ].Value;
                    return true;
                }
                catch( OracleException ex )
                {
                    // Oracle error 1 is ORA-00001, unique constraint violated: the resource
                    // already exists, which is reported as false. Any other Oracle error
                    // propagates.
                    if( ex.Code == 1 )
                    {
                        // entry already exists:
                        return false;
                    }
                    throw;
                }
            }
        }

        public bool DeleteResource( int key )
        {
            // A retVal of 0 means nothing was removed for that id and gives false.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_resource" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = key;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        public bool UpdateResource( Resource resource )
        {
            // Only p_id and the data blob are sent, so this call can change nothing but the stored
            // data of that resource.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.update_resource" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = resource.Id;
                cmd.Parameters.Add( "p_data", OracleType.Blob ).Value = resource.Data;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;

                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        public List<TranslationMemory> GetTMsByResourceID( int resourceId )
        {
            // Finds the TMs linked to one resource and reads them with the same cursor reader as
            // GetTms.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tms_by_resource" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_resource_id", OracleType.Int32 ).Value = resourceId;
                AddOutCursor( cmd );
                return GetTms( cmd );
            }
        }

        public bool AttachTMResource( int tmId, int resourceId )
        {
            // Links a resource to a TM; a retVal above 0 means a link row was written.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.add_tm_resource" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "p_resource_id", OracleType.Int32 ).Value = resourceId;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;

                try
                {
                    cmd.ExecuteNonQuery();

                    // check for return value
                    return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
                }
                catch( OracleException ex )
                {
                    // ORA-00001 here means the pair is already linked, so attaching twice gives
                    // false rather than an error.
                    if( ex.Code == 1 )
                    {
                        // already there:
                        return false;
                    }
                    throw;
                }
            }
        }

        public bool DetachTMResource( int tmId, int resourceId )
        {
            // Only the TM id and the resource id are passed; a retVal of 0, meaning nothing was
            // removed, gives false.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_tm_resource" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "p_resource_id", OracleType.Int32 ).Value = resourceId;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        #endregion

        #region TranslationMemory table access

        /// <summary>
        /// No filter parameter is bound here, so get_tms receives only the output cursor.
        /// </summary>
        public List<TranslationMemory> GetTms()
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tms" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                AddOutCursor( cmd );
                return GetTms( cmd );
            }
        }

        public List<TranslationMemory> GetTms( int tmId )
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tms" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // This overload filters with p_tm_id, while GetTm(int) binds p_id. Both call
                // get_tms, and the procedure only receives the one parameter that was bound.
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                AddOutCursor( cmd );
                return GetTms( cmd );
            }
        }


        public TranslationMemory GetTm( int id )
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tms" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = id;
                AddOutCursor( cmd );
                // The base-class helper builds the single TranslationMemory from the cursor.
                return GetTm( cmd );
            }
        }

        public TranslationMemory GetTm( string name )
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tms" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Looks a TM up by name instead of by id, through the same procedure.
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = name;
                AddOutCursor( cmd );
                return GetTm( cmd );
            }
        }

        public bool AddTm( TranslationMemory tm )
        {
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.add_tm" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The source and target culture names are read from LanguageDirection, so
                // tm.LanguageDirection must be set before this call.
                cmd.Parameters.Add( "p_guid", OracleType.NVarChar ).Value = tm.Guid.ToString();
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = tm.Name;
                cmd.Parameters.Add( "p_src_lang", OracleType.NVarChar ).Value = tm.LanguageDirection.SourceCultureName;
                cmd.Parameters.Add( "p_trg_lang", OracleType.NVarChar ).Value = tm.LanguageDirection.TargetCultureName;
                cmd.Parameters.Add( "p_copyright", OracleType.NVarChar ).Value = tm.Copyright ?? string.Empty;
                cmd.Parameters.Add( "p_description", OracleType.NVarChar ).Value = tm.Description ?? string.Empty;
                // The recognizer settings and the FuzzyIndexes flags are sent as plain Int32
                // values.
                cmd.Parameters.Add( "p_settings", OracleType.Int32 ).Value = tm.Recognizers;
                cmd.Parameters.Add( "p_cru", OracleType.NVarChar ).Value = tm.CreationUser;
                cmd.Parameters.Add( "p_crd", OracleType.DateTime ).Value = Utils.Normalize( tm.CreationDate );
                // With no expiration date, p_expd is not bound at all, which leaves the
                // procedure's default.
                if( tm.ExpirationDate != null )
                {
                    cmd.Parameters.Add( "p_expd", OracleType.DateTime ).Value = Utils.Normalize( tm.ExpirationDate.Value );
                }
                cmd.Parameters.Add( "p_fuzzy_indexes", OracleType.Int32 ).Value = (int)tm.FuzzyIndexes;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;

                try
                {
                    cmd.ExecuteNonQuery();
                    // On success, the generated id is copied into tm.Id, so callers read the new
                    // key from the object they passed in.
                    tm.Id = (int)cmd.Parameters[ "retVal" ].Value;
                    return true;
                }
                catch( OracleException ex )
                {
                    // A duplicate TM raises ORA-00001, which gives false, and tm.Id keeps its
                    // previous value.
                    if( ex.Code == 1 )
                    {
                        // entry already exists:
                        return false;
                    }
                    throw;
                }
            }
        }

        public bool DeleteTm( int key )
        {
            // The version is checked first, and then the row count returned by delete_tm decides
            // the result.
            CheckVersion();

            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_tm" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = key;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        public bool UpdateTm( TranslationMemory tm )
        {
            // Sends the same header fields as AddTm plus p_id, so every stored TM header column is
            // rewritten from the object. Unlike AddTm, this method does not call CheckVersion.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.update_tm" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = tm.Id;
                cmd.Parameters.Add( "p_guid", OracleType.NVarChar ).Value = tm.Guid.ToString();
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = tm.Name;
                cmd.Parameters.Add( "p_src_lang", OracleType.NVarChar ).Value = tm.LanguageDirection.SourceCultureName;
                cmd.Parameters.Add( "p_trg_lang", OracleType.NVarChar ).Value = tm.LanguageDirection.TargetCultureName;
                cmd.Parameters.Add( "p_copyright", OracleType.NVarChar ).Value = tm.Copyright ?? string.Empty;
                cmd.Parameters.Add( "p_description", OracleType.NVarChar ).Value = tm.Description ?? string.Empty;
                cmd.Parameters.Add( "p_settings", OracleType.Int32 ).Value = tm.Recognizers;
                cmd.Parameters.Add( "p_cru", OracleType.NVarChar ).Value = tm.CreationUser;
                cmd.Parameters.Add( "p_crd", OracleType.DateTime ).Value = Utils.Normalize( tm.CreationDate );
                if( tm.ExpirationDate != null )
                {
                    cmd.Parameters.Add( "p_expd", OracleType.DateTime ).Value = Utils.Normalize( tm.ExpirationDate.Value );
                }
                cmd.Parameters.Add( "p_fuzzy_indexes", OracleType.Int32 ).Value = (int)tm.FuzzyIndexes;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        #endregion

        #region TU Collections (get all TUs of TM

        public int GetTuCount( int tmId )
        {
            // get_tu_count is a function, and its Int32 result is returned unchanged.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tu_count" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();
                return (int)cmd.Parameters[ "retVal" ].Value;
            }
        }

        #endregion

        #region AttributeDeclaration table access

        public List<AttributeDeclaration> GetAttributes( int tmId )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_attributes" ) )
            {
                // Two commands are prepared. The first returns the attribute declarations, and the
                // second fetches the picklist values of one attribute.
                using( OracleCommand picklistCmd = CreateCommand( "SDLTM8.get_attribute_picklist" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                    AddOutCursor( cmd );

                    picklistCmd.CommandType = CommandType.StoredProcedure;
                    // p_attribute_id is added without a value, so picklistCmd is only complete
                    // once an attribute id is put in before it runs.
                    picklistCmd.Parameters.Add( "p_attribute_id", OracleType.Int32 );
                    AddOutCursor( picklistCmd );

                    return GetAttributes( cmd, picklistCmd );
                }
            }
        }

        public AttributeDeclaration GetAttribute( int tmId, string name )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_attributes" ) )
            {
                using( OracleCommand picklistCmd = CreateCommand( "SDLTM8.get_attribute_picklist" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                    // Both the TM id and the name are bound, so the name is looked up within that
                    // TM.
                    cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = name;
                    AddOutCursor( cmd );

                    picklistCmd.CommandType = CommandType.StoredProcedure;
                    picklistCmd.Parameters.Add( "p_attribute_id", OracleType.Int32 );
                    AddOutCursor( picklistCmd );

                    return GetAttribute( cmd, picklistCmd );
                }
            }
        }

        public AttributeDeclaration GetAttribute( int tmId, int id )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_attributes" ) )
            {
                using( OracleCommand picklistCmd = CreateCommand( "SDLTM8.get_attribute_picklist" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = id;
                    AddOutCursor( cmd );

                    picklistCmd.CommandType = CommandType.StoredProcedure;
                    picklistCmd.Parameters.Add( "p_attribute_id", OracleType.Int32 );
                    AddOutCursor( picklistCmd );

                    return GetAttribute( cmd, picklistCmd );
                }
            }
        }

        public bool AddAttribute( AttributeDeclaration attribute )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.add_attribute" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;

                // The declaration is inserted first, because its new id is needed as
                // p_attribute_id for the picklist rows.
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = attribute.TMId;
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = attribute.Name;
                cmd.Parameters.Add( "p_guid", OracleType.NVarChar ).Value = attribute.Guid.ToString();
                cmd.Parameters.Add( "p_type", OracleType.Int32 ).Value = attribute.Type;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;

                try
                {
                    cmd.ExecuteNonQuery();
                    attribute.Id = (int)cmd.Parameters[ "retVal" ].Value;
                }
                catch( OracleException ex )
                {
                    if( ex.Code == 1 )
                    {
                        // entry already exists:
                        return false;
                    }
                    throw;
                }

                // Only picklist types carry values. The same command is reused: its text is
                // switched to add_picklist_value, the old parameters are cleared, and the new ones
                // are sized to 50 characters. It is then prepared once and run once per value,
                // with only p_value and p_guid changing.
                if( ( attribute.Type == FieldValueType.MultiplePicklist ||
                      attribute.Type == FieldValueType.SinglePicklist ) )
                {
                    cmd.CommandText = "SDLTM8.add_picklist_value";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add( "p_attribute_id", OracleType.Int32 ).Value = attribute.Id;
                    cmd.Parameters.Add( "p_value", OracleType.NVarChar, 50 );
                    cmd.Parameters.Add( "p_guid", OracleType.NVarChar, 50 );
                    cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;

                    cmd.Prepare();

                    // Each successful insert stores its new id in the PickValue. A duplicate value
                    // returns false at once, and the attribute and any values inserted before it
                    // stay in the database.
                    foreach( PickValue pv in attribute.Picklist )
                    {
                        cmd.Parameters[ "p_value" ].Value = pv.Value;
                        cmd.Parameters[ "p_guid" ].Value = pv.Guid.ToString();
                        try
                        {
                            cmd.ExecuteNonQuery();
                            pv.Id = (int)cmd.Parameters[ "retVal" ].Value;
                        }
                        catch( OracleException ex )
                        {
                            if( ex.Code == 1 )
                            {
                                // entry already exists:
                                return false;
                            }
                            throw;
                        }
                    }
                }
                // True is reached only after the declaration and all of its picklist values have
                // been inserted.
                return true;
            }
        }

        public bool DeleteAttribute( int tmId, int key )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_attribute" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Deletes by attribute id alone; a retVal above 0 means a row was removed.
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = key;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        public bool DeleteAttribute( int tmId, string name )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_attribute" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Deletes by name within the TM given by p_tm_id, using the same procedure as the
                // id overload.
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "p_name", OracleType.NVarChar ).Value = name;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        #endregion

        #region PickValue table access

        public PickValue GetPicklistValue( int tmId, int key )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_attribute_picklist" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Reads a single picklist value by its own id; the base helper builds it from the
                // cursor.
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = key;
                AddOutCursor( cmd );

                return GetPicklistValue( cmd );
            }
        }

        public int AddPicklistValue( int tmId, int attributeId, PickValue value )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.add_picklist_value" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;

                // The new id is taken from the function result and returned. Unlike AddAttribute,
                // this method does not write it into value.Id.
                cmd.Parameters.Add( "p_attribute_id", OracleType.Int32 ).Value = attributeId;
                cmd.Parameters.Add( "p_value", OracleType.NVarChar ).Value = value.Value;
                cmd.Parameters.Add( "p_guid", OracleType.NVarChar ).Value = value.Guid.ToString();
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;

                cmd.ExecuteNonQuery();
                return (int)cmd.Parameters[ "retVal" ].Value;
            }
        }

        public bool DeletePicklistValue( int tmId, int attributeId, string value )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_picklist_value" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The value is identified by its text within the attribute, not by its id.
                cmd.Parameters.Add( "p_attribute_id", OracleType.Int32 ).Value = attributeId;
                cmd.Parameters.Add( "p_value", OracleType.NVarChar ).Value = value;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        public bool RenameAttribute( int tmId, int attributeKey, string newName )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.rename_attribute" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Renames by attribute id; a retVal above 0 gives true.
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = attributeKey;
                cmd.Parameters.Add( "p_newname", OracleType.NVarChar ).Value = newName;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        public bool RenamePicklistValue( int tmId, int attributeId, string oldName, string newName )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.rename_picklist_value" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The picklist value is found by its old text within the attribute and given the
                // new text.
                cmd.Parameters.Add( "p_attribute_id", OracleType.Int32 ).Value = attributeId;
                cmd.Parameters.Add( "p_oldname", OracleType.NVarChar ).Value = oldName;
                cmd.Parameters.Add( "p_newname", OracleType.NVarChar ).Value = newName;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        #endregion

        #region TranslationUnit table access

        public void AddTu( TranslationUnit tu,
                           FuzzyIndexes indexes,
                           bool keepId
            )
        {
            // Inserts the TU row, then its fuzzy-index features, then its attribute values. The
            // later steps use the id returned by the first step, so this order cannot change.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.add_tu" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tu.TranslationMemoryId;
                cmd.Parameters.Add( "p_guid", OracleType.NVarChar ).Value = tu.Guid.ToString();
                // Hashes are sent as Oracle NUMBER so that the full long value fits, and the
                // segment texts are sent as NClob.
                cmd.Parameters.Add( "p_source_hash", OracleType.Number ).Value = tu.Source.Hash;
                cmd.Parameters.Add( "p_source_text", OracleType.NClob ).Value = tu.Source.Text;
                cmd.Parameters.Add( "p_source_wc", OracleType.Int32 ).Value = tu.Source.WordCount;
                cmd.Parameters.Add( "p_source_cc", OracleType.Int32 ).Value = tu.Source.CharacterCount;
                cmd.Parameters.Add( "p_target_hash", OracleType.Number ).Value = tu.Target.Hash;
                cmd.Parameters.Add( "p_target_text", OracleType.NClob ).Value = tu.Target.Text;
                cmd.Parameters.Add( "p_target_wc", OracleType.Int32 ).Value = tu.Target.WordCount;
                cmd.Parameters.Add( "p_target_cc", OracleType.Int32 ).Value = tu.Target.CharacterCount;

                // The dates pass through Utils.Normalize before binding, as they also do in
                // UpdateTuHeader, so they are treated the same way on insert and on update.
                cmd.Parameters.Add( "p_crd", OracleType.DateTime ).Value = Utils.Normalize( tu.CreationDate );
                cmd.Parameters.Add( "p_cru", OracleType.NVarChar ).Value = tu.CreationUser;
                cmd.Parameters.Add( "p_chd", OracleType.DateTime ).Value = Utils.Normalize( tu.ChangeDate );
                cmd.Parameters.Add( "p_chu", OracleType.NVarChar ).Value = tu.ChangeUser;
                cmd.Parameters.Add( "p_lud", OracleType.DateTime ).Value = Utils.Normalize( tu.LastUsedDate );
                cmd.Parameters.Add( "p_luu", OracleType.NVarChar ).Value = tu.LastUsedUser;
                cmd.Parameters.Add( "p_usc", OracleType.Int32 ).Value = tu.UsageCounter;
                cmd.Parameters.Add( "p_flags", OracleType.Int32 ).Value = tu.Flags;

                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                // With keepId and a positive id, the caller's id is sent as p_id; otherwise p_id
                // is left off and the procedure supplies the id.
                if( keepId && tu.Id > 0 )
                {
                    cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = tu.Id;
                }

                cmd.ExecuteNonQuery();

                // tu.Id is overwritten with the stored id in both cases, before the features and
                // attribute values that refer to it are written.
                tu.Id = (int)cmd.Parameters[ "retVal" ].Value;

                // Feature rows are written only when the source word-feature list is non-empty,
                // and this check also guards the character-based source and target lists. Each
                // FuzzyIndexes bit that is set leads to a separate add_features call: for indexes
                // = SourceWordBased | TargetCharacterBased, two calls store two lists.
                if( tu.Source.Features != null && tu.Source.Features.Count > 0 )
                {
                    if( ( indexes & FuzzyIndexes.SourceWordBased ) == FuzzyIndexes.SourceWordBased )
                    {
                        AddFeatures( tu.TranslationMemoryId, tu.Id,
                                     tu.Source.Features,
                                     FuzzyIndexes.SourceWordBased );
                    }

                    if( ( indexes & FuzzyIndexes.SourceCharacterBased ) == FuzzyIndexes.SourceCharacterBased )
                    {
                        AddFeatures( tu.TranslationMemoryId, tu.Id,
                                     tu.Source.ConcordanceFeatures,
                                     FuzzyIndexes.SourceCharacterBased );
                    }
                    if( ( indexes & FuzzyIndexes.TargetCharacterBased ) == FuzzyIndexes.TargetCharacterBased )
                    {
                        AddFeatures( tu.TranslationMemoryId, tu.Id,
                                     tu.Target.ConcordanceFeatures,
                                     FuzzyIndexes.TargetCharacterBased );
                    }
                }

                // Attribute values are added last, once tu.Id holds the stored id.
                AddAttributeValues( tu );
            }
        }

        /// <summary>
        /// Stores a whole feature list in one call as comma-separated text; for example, [3, 17,
        /// 42] becomes "3,17,42". The early return on an empty list keeps the Remove below from
        /// running on an empty builder, where it would throw ArgumentOutOfRangeException.
        /// </summary>
        private void AddFeatures( int tmId, int tuId, List<int> features,
                                  FuzzyIndexes type )
        {
            if( features.Count == 0 )
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach( int val in features )
            {
                sb.Append( val );
                sb.Append( ',' );
            }
            // Drops the comma that was appended after the last value.
            sb.Remove( sb.Length - 1, 1 );

            using( OracleCommand cmd = CreateCommand( "SDLTM8.add_features" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "p_tu_id", OracleType.Int32 ).Value = tuId;
                cmd.Parameters.Add( "p_features", OracleType.NVarChar ).Value = sb.ToString();
                // p_type tells the procedure which index the features belong to, as the integer
                // value of FuzzyIndexes.
                cmd.Parameters.Add( "p_type", OracleType.Int32 ).Value = (int)type;
                cmd.ExecuteNonQuery();
            }
        }

        private void DeleteAttributeValues( TranslationUnit tu )
        {
            // Removes the attribute values stored for this TU; UpdateTuHeader calls it before
            // writing the current values.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_attribute_values" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tu_id", OracleType.Int32 ).Value = tu.Id;
                cmd.ExecuteNonQuery();
            }
        }

        private void AddAttributeValues( TranslationUnit tu )
        {
            // A TU with no attributes, or a null list, opens no command at all.
            if( tu.Attributes != null && tu.Attributes.Count > 0 )
            {
                using( OracleCommand cmd = CreateCommand( "SDLTM8.add_attribute_value" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // p_attribute_id has no value yet. The four typed value parameters start as
                    // DBNull, which is NULL in the database, until the base-class overload sets
                    // them for each value.
                    cmd.Parameters.Add( "p_attribute_id", OracleType.Int32 );
                    cmd.Parameters.Add( "p_tu_id", OracleType.Int32 ).Value = tu.Id;
                    cmd.Parameters.Add( "p_date_value", OracleType.DateTime ).Value = DBNull.Value;
                    cmd.Parameters.Add( "p_string_value", OracleType.NVarChar ).Value = DBNull.Value;
                    cmd.Parameters.Add( "p_numeric_value", OracleType.Int32 ).Value = DBNull.Value;
                    cmd.Parameters.Add( "p_picklist_value_id", OracleType.Int32 ).Value = DBNull.Value;
                    AddAttributeValues( tu.Attributes, cmd );
                }
            }
        }


        public List<TranslationUnit> GetTus( int tmId, int startAfter,
                                             int count, bool forward )
        {
            // Reads one page of TUs: p_start_after marks where the page begins, p_count is the
            // page size, and p_forward gives the direction as 1 or 0. attributeCmd goes along with
            // its p_tu_id still empty and is used by the base reader for the TUs' attribute
            // values.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tus" ) )
            {
                using( OracleCommand attributeCmd = CreateCommand( "SDLTM8.get_attribute_values" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                    cmd.Parameters.Add( "p_start_after", OracleType.Int32 ).Value = startAfter;
                    cmd.Parameters.Add( "p_count", OracleType.Int32 ).Value = count;
                    cmd.Parameters.Add( "p_forward", OracleType.Int32 ).Value = ( forward ? 1 : 0 );
                    AddOutCursor( cmd );

                    attributeCmd.CommandType = CommandType.StoredProcedure;
                    attributeCmd.Parameters.Add( "p_tu_id", OracleType.Int32 );
                    Add4Cursors( attributeCmd );

                    return GetTus( cmd, attributeCmd );
                }
            }
        }

        public List<int> GetTuIds( int tmId, int startAfter,
                                   int count, bool forward )
        {
            // Uses the same paging parameters as GetTus but reads only ids, so no attribute
            // command is needed.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tu_ids" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "p_start_after", OracleType.Int32 ).Value = startAfter;
                cmd.Parameters.Add( "p_count", OracleType.Int32 ).Value = count;
                cmd.Parameters.Add( "p_forward", OracleType.Int32 ).Value = ( forward ? 1 : 0 );
                AddOutCursor( cmd );

                return GetTuIds( cmd );
            }
        }

        public TranslationUnit GetTu( int tmId, int key )
        {
            // Reads a single TU by id, with its attribute command set up the same way as in
            // GetTus.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tu" ) )
            {
                using( OracleCommand attributeCmd = CreateCommand( "SDLTM8.get_attribute_values" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = key;
                    AddOutCursor( cmd );

                    attributeCmd.CommandType = CommandType.StoredProcedure;
                    attributeCmd.Parameters.Add( "p_tu_id", OracleType.Int32 );
                    Add4Cursors( attributeCmd );

                    return GetTu( cmd, attributeCmd );
                }
            }
        }

        public bool DeleteTu( int tmId, int key )
        {
            // assumes attribute values and features are deleted by trigger
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_tu" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = key;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
            }
        }

        /// <summary>
        /// Deletes keys one at a time with a single prepared command. Keys of zero or less are
        /// skipped, an OracleException on one key is swallowed and the loop goes on, and each
        /// retVal is added up. For keys {5, 0, 7} where only 5 exists, 5 adds 1, 0 is skipped and 7
        /// adds 0, so the result is 1.
        /// </summary>
        public int DeleteTus( int tmId, IEnumerable<int> keys )
        {
            int affected = 0;

            // assumes attribute values and features are deleted by trigger
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_tu" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 );
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.Prepare();

                foreach( int key in keys )
                {
                    if( key > 0 )
                    {
                        // Index 0 is p_id, the first parameter added above.
                        cmd.Parameters[ 0 ].Value = key;
                        try
                        {
                            cmd.ExecuteNonQuery();

                            // count deleted records
                            affected += (int)cmd.Parameters[ "retVal" ].Value;
                        }
                        catch( OracleException )
                        {
                            // suppress errors
                        }
                    }
                }
            }
            return affected;
        }

        public int DeleteAllTus( int tmId )
        {
            // Calls the same delete_tu procedure with p_tm_id instead of p_id and passes the
            // returned count back unchanged.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.delete_tu" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // check for return value
                return ( (int)cmd.Parameters[ "retVal" ].Value );
            }
        }

        public bool UpdateTuHeader( TranslationUnit tu,
                                    bool rewriteAttributes )
        {
            bool result;
            // Only header fields are sent: the change and last-used data, the usage counter and
            // the flags. The texts, hashes, TM id and GUID are not passed, so this call leaves
            // them as stored.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.update_tu" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = tu.Id;
                // do not set TM id
                cmd.Parameters.Add( "p_chd", OracleType.DateTime ).Value = Utils.Normalize( tu.ChangeDate );
                cmd.Parameters.Add( "p_chu", OracleType.NVarChar ).Value = tu.ChangeUser;
                cmd.Parameters.Add( "p_lud", OracleType.DateTime ).Value = Utils.Normalize( tu.LastUsedDate );
                cmd.Parameters.Add( "p_luu", OracleType.NVarChar ).Value = tu.LastUsedUser;
                cmd.Parameters.Add( "p_usc", OracleType.Int32 ).Value = tu.UsageCounter;
                cmd.Parameters.Add( "p_flags", OracleType.Int32 ).Value = tu.Flags;
                // do not set GUIDs here
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // A retVal of 0 means no TU has this id. Returning before the attribute step keeps
                // values from being written for a TU that does not exist.
                result = ( (int)cmd.Parameters[ "retVal" ].Value > 0 );
                if( false == result )
                {
                    // did not find the record
                    return result;
                }
            }

            // The delete runs before the add so that the TU ends up with only its current values;
            // reversing the order would delete the values just added.
            if( rewriteAttributes )
            {
                // delete the attributes
                DeleteAttributeValues( tu );
                // Add them back again (with current values)
                AddAttributeValues( tu );
            }

            return result;
        }

        public bool UpdateTuIndices( TranslationUnit tu, FuzzyIndexes indexes )
        {
            bool res = false;
            // Rewrites the TU's texts, hashes and counts, then adds feature rows; the features are
            // written even when retVal is 0.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.update_tu_data" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tu.TranslationMemoryId;
                cmd.Parameters.Add( "p_id", OracleType.Int32 ).Value = tu.Id;
                cmd.Parameters.Add( "p_source_hash", OracleType.Number ).Value = tu.Source.Hash;
                cmd.Parameters.Add( "p_source_text", OracleType.NClob ).Value = tu.Source.Text;
                cmd.Parameters.Add( "p_source_wc", OracleType.Int32 ).Value = tu.Source.WordCount;
                cmd.Parameters.Add( "p_source_cc", OracleType.Int32 ).Value = tu.Source.CharacterCount;
                cmd.Parameters.Add( "p_target_hash", OracleType.Number ).Value = tu.Target.Hash;
                cmd.Parameters.Add( "p_target_text", OracleType.NClob ).Value = tu.Target.Text;
                cmd.Parameters.Add( "p_target_wc", OracleType.Int32 ).Value = tu.Target.WordCount;
                cmd.Parameters.Add( "p_target_cc", OracleType.Int32 ).Value = tu.Target.CharacterCount;
                cmd.Parameters.Add( "retVal", OracleType.Int32 ).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                res = ( (int)cmd.Parameters[ "retVal" ].Value > 0 );

                // Word-based source features are stored whenever the list is non-empty, without
                // looking at indexes. Source character features also need the SourceCharacterBased
                // bit and sit inside the same non-empty check.
                if( null != tu.Source.Features &&
                    tu.Source.Features.Count > 0 )
                {
                    AddFeatures( tu.TranslationMemoryId, tu.Id,
                                 tu.Source.Features,
                                 FuzzyIndexes.SourceWordBased );
                    if( ( indexes & FuzzyIndexes.SourceCharacterBased ) == FuzzyIndexes.SourceCharacterBased )
                    {
                        AddFeatures( tu.TranslationMemoryId, tu.Id,
                                     tu.Source.ConcordanceFeatures,
                                     FuzzyIndexes.SourceCharacterBased );
                    }
                }
                // Target character features have their own null and empty check, independent of
                // the source lists, and also need the TargetCharacterBased bit.
                if( null != tu.Target.ConcordanceFeatures && tu.Target.ConcordanceFeatures.Count > 0 )
                {
                    if( ( indexes & FuzzyIndexes.TargetCharacterBased ) == FuzzyIndexes.TargetCharacterBased )
                    {
                        AddFeatures( tu.TranslationMemoryId, tu.Id,
                                     tu.Target.ConcordanceFeatures,
                                     FuzzyIndexes.TargetCharacterBased );
                    }
                }
            }
            return res;
        }

        #endregion

        #region Context shingle access

        public TuContexts GetContexts( int tmId, int tuId )
        {
            // The context shingles of one TU come back in a cursor and are turned into TuContexts
            // by the base helper.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.get_tu_contexts" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tu_id", OracleType.Int32 ).Value = tuId;
                AddOutCursor( cmd );

                return GetContexts( cmd );
            }
        }

        public void AddContexts( int tmId, int tuId, TuContexts contexts )
        {
            // Empty contexts send nothing. Otherwise one command is built and passed to the base
            // overload with p_left_sh and p_left_th still without values.
            if( contexts.Length > 0 )
            {
                using( OracleCommand cmd = CreateCommand( "SDLTM8.add_tu_context" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add( "p_tu_id", OracleType.Int32 ).Value = tuId;
                    cmd.Parameters.Add( "p_left_sh", OracleType.Number );
                    cmd.Parameters.Add( "p_left_th", OracleType.Number );
                    AddContexts( contexts, cmd );
                }
            }
        }

        #endregion

        #region Fuzzy matching

        public List<TranslationUnit> FuzzySearch( int tmId,
                                                  List<int> feature,
                                                  FuzzyIndexes index, int minScore,
                                                  int maxHits,
                                                  bool concordance,
                                                  int lastTuId )
        {
            // p_length is the number of query features, and the features themselves go as one
            // string built by ComputeFeatureString. p_minScore and p_count limit the hits,
            // p_last_id continues after a TU already returned, and p_concordance is sent as 1 or
            // 0.
            int length = feature.Count;
            string features = ComputeFeatureString( feature );

            using( OracleCommand cmd = CreateCommand( "SDLTM8.fuzzy_search" ) )
            {
                using( OracleCommand attributeCmd = CreateCommand( "SDLTM8.get_attribute_values" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                    cmd.Parameters.Add( "p_features", OracleType.NVarChar ).Value = features;
                    cmd.Parameters.Add( "p_length", OracleType.Int32 ).Value = length;
                    cmd.Parameters.Add( "p_minScore", OracleType.Int32 ).Value = minScore;
                    cmd.Parameters.Add( "p_count", OracleType.Int32 ).Value = maxHits;
                    // p_type selects which fuzzy index is searched, as the integer value of
                    // FuzzyIndexes.
                    cmd.Parameters.Add( "p_type", OracleType.Int32 ).Value = (int)index;
                    cmd.Parameters.Add( "p_concordance", OracleType.Int32 ).Value = ( concordance ? 1 : 0 );
                    cmd.Parameters.Add( "p_last_id", OracleType.Int32 ).Value = lastTuId;
                    AddOutCursor( cmd );

                    attributeCmd.CommandType = CommandType.StoredProcedure;
                    attributeCmd.Parameters.Add( "p_tu_id", OracleType.Int32 );
                    Add4Cursors( attributeCmd );


                    return GetTus( cmd, attributeCmd );
                }
            }
        }

        public List<TranslationUnit> ExactSearch( int tmId,
                                                  long sourceHash, long targetHash,
                                                  int maxHits,
                                                  int lastTuId )
        {
            using( OracleCommand cmd = CreateCommand( "SDLTM8.exact_search" ) )
            {
                using( OracleCommand attributeCmd = CreateCommand( "SDLTM8.get_attribute_values" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                    cmd.Parameters.Add( "p_source_hash", OracleType.Number ).Value = sourceHash;
                    // A target hash of 0 means no target hash: p_target_hash is left off, and only
                    // the source hash is bound.
                    if( 0 != targetHash )
                    {
                        cmd.Parameters.Add( "p_target_hash", OracleType.Number ).Value = targetHash;
                    }
                    cmd.Parameters.Add( "p_count", OracleType.Int32 ).Value = maxHits;
                    cmd.Parameters.Add( "p_last_id", OracleType.Int32 ).Value = lastTuId;
                    AddOutCursor( cmd );

                    attributeCmd.CommandType = CommandType.StoredProcedure;
                    attributeCmd.Parameters.Add( "p_tu_id", OracleType.Int32 );
                    Add4Cursors( attributeCmd );

                    return GetTus( cmd, attributeCmd );
                }
            }
        }

        public List<TranslationUnit> DuplicateSearch( int tmId, long lastSourceHash,
                                                      int lastTuId,
                                                      int count, bool forward )
        {
            // Pages of duplicates continue after the pair lastSourceHash and lastTuId, in the
            // direction given by forward as 1 or 0.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.duplicate_search" ) )
            {
                using( OracleCommand attributeCmd = CreateCommand( "SDLTM8.get_attribute_values" ) )
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                    cmd.Parameters.Add( "p_last_source_hash", OracleType.Number ).Value = lastSourceHash;
                    cmd.Parameters.Add( "p_last_tu_id", OracleType.Int32 ).Value = lastTuId;
                    cmd.Parameters.Add( "p_count", OracleType.Int32 ).Value = count;
                    cmd.Parameters.Add( "p_forward", OracleType.Int32 ).Value = ( forward ? 1 : 0 );
                    AddOutCursor( cmd );

                    attributeCmd.CommandType = CommandType.StoredProcedure;
                    attributeCmd.Parameters.Add( "p_tu_id", OracleType.Int32 );
                    Add4Cursors( attributeCmd );

                    return GetTus( cmd, attributeCmd );
                }
            }
        }

        public void RecomputeFrequencies( int tmId )
        {
            // Runs recompute_frequencies for one TM; no value is returned.
            using( OracleCommand cmd = CreateCommand( "SDLTM8.recompute_frequencies" ) )
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add( "p_tm_id", OracleType.Int32 ).Value = tmId;
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
