/*
 * Validates an XML file against a DTD, an inline schema, schemas named in the document, or schemas
 * the user supplied, and sends the results to a message reporter. Verify first lets the pre-parser
 * analyze the file and skips fragments. It then picks one validation path from the settings and
 * the pre-parser's flags. Both paths read the whole file with a validating reader whose events go
 * to ValidationCallBack, which counts and queues them, and DisplayErrorMessage later reports each
 * queued event with its position. User-supplied dependency files are written to disk under their
 * own names and recorded in _dependencyFiles, so the catalog resolver can find them and cleanup
 * can delete them.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using net.xmlcatalog;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml
{
	//This Class performs the Actual Verification
	internal class XmlVerifierImpl
	{
		/// <summary>
		/// The settings decide whether schemas are chosen manually and which schema paths and
		/// dependency files are used; they are read on each Verify call.
		/// </summary>
		public XmlVerifierImpl(VerificationSettings settings)
		{
			_Settings = settings;
		}

		#region Private Fields

        private VerificationSettings _Settings;
        /// <summary>
        /// Holds the flags and schema set from the last Analyze call, so Verify must run Analyze
        /// before any validation method reads them.
        /// </summary>
        private XmlVerifierPreParser _PreParser = new XmlVerifierPreParser();
        /// <summary>
        /// Created lazily by ValidationCallBack on the first validation event; DisplayErrorMessage
        /// treats null as no events.
        /// </summary>
        List<_ErrorDetails> ErrorDetailList;
        INativeTextLocationMessageReporter _NativeTextLocationMessageReporter;
        private StringBuilder _localxml = new StringBuilder();
        /// <summary>
        /// Dependency files written to disk during verification; the catalog resolver searches
        /// their paths and DeleteTemporaryFilesAndFolders removes them.
        /// </summary>
        private List<DeserializeFileInfo> _dependencyFiles = new List<DeserializeFileInfo>();
        
        /// <summary>
        /// One queued validation event: its message, the running count, its severity and the range
        /// it is reported on.
        /// </summary>
        private struct _ErrorDetails
        {
            public string ErrorMessage;
            public int ErrorCount;
            public XmlSeverityType ErrorSeverity;
            public NativeTextLocation ErrorFromLocation;
            public NativeTextLocation ErrorUptoLocation;
        };

        /// <summary>
        /// Reused scratch value; because it is a struct, each Add in ValidationCallBack stores a
        /// copy, so later events do not change earlier list entries.
        /// </summary>
        _ErrorDetails errordetails;
        /// <summary>
        /// Counts validation events plus any no-schema warnings; exposed through ErrorCount.
        /// </summary>
        int _ErrorsCount;
        const string ORIGINAL_XMLSCHEMA_DEPENDENCYFILEID = "http://www.vendor.example/Garletor.FileTypeSupport.Native.Xml/XmlSchemaFile";
        /// <summary>
        /// When false, a file with no DTD or schema is skipped without a warning.
        /// </summary>
        bool _ReportNoDTDOrSchema = true;

        #endregion

        #region DTD and Schemas

        private void VerifyWithDTDOrEmbeddedSchema(string fileName)
        {
            try
            {
                XmlReaderSettings xmlReadersettings = new XmlReaderSettings();
                string filePath = fileName;
                // A DOCTYPE takes precedence over an inline schema; with a DTD the reader may open
                // a copy of the file placed beside the dependency files, so relative DTD
                // references resolve.
                if (_PreParser.HasDTD)
                {
                    xmlReadersettings.DtdProcessing = DtdProcessing.Parse;
                    xmlReadersettings.ValidationType = ValidationType.DTD;
                    filePath = GetUserDefinedDTDLocation(fileName);
                }
                else if (_PreParser.HasEmbeddedSchema)
                {
                    xmlReadersettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
                    xmlReadersettings.ValidationType = ValidationType.Schema;
                }
                else
                    xmlReadersettings.ValidationType = ValidationType.Schema;

                xmlReadersettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                xmlReadersettings.IgnoreWhitespace = true;
                xmlReadersettings.IgnoreComments = true;
                // Validity problems go to ValidationCallBack instead of throwing, so the loop
                // below reads to the end and collects every event.
                xmlReadersettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);

                //Its possible that there are some relative path of dependency files for DTD or Embedded Schema too. To resolve that path issue, set the 
                //XmlResolver.
                xmlReadersettings.XmlResolver = new XmlCatalogResolver(_dependencyFiles.Select(x => x.FullPath).ToList());
                // Reading every node is what drives validation; the node content itself is not
                // used.
                using (XmlReader Validatingreader = XmlReader.Create(filePath, xmlReadersettings))
                {
                    while (Validatingreader.Read())
                    {
                        //nothing to do here
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions such as malformed XML or an unreadable file are reported as a single
                // error without a location and do not increase _ErrorsCount.
                _NativeTextLocationMessageReporter.ReportMessage(this, XmlFilterResources.VerifierName, ErrorLevel.Error, e.Message, null);
            }
            finally
            {
                // Runs whether or not validation failed, so temporary dependency files are removed
                // even after an exception.
                DeleteTemporaryFilesAndFolders();
            }
        }
            
       
        
        //Get the schemas specified for validation
        private void VerifyWithSchemas(string fileName)
        {
            // Chooses a schema set first, then validates against it; an empty set leads to the
            // no-schema warning instead of validation.
            try
            {
                XmlSchemaSet SchemaSet = new XmlSchemaSet();
                XmlReaderSettings xmlReadersettings = new XmlReaderSettings();
                xmlReadersettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                xmlReadersettings.IgnoreWhitespace = true;
                xmlReadersettings.IgnoreComments = true;
                xmlReadersettings.DtdProcessing = DtdProcessing.Parse;
                xmlReadersettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
                xmlReadersettings.ValidationType = ValidationType.Schema;
                if (_Settings.ManuallySpecifySchema)
                {
                    // ApplySchemaOverride makes user schemas replace those the document names;
                    // without it, the document's own schemas come first and user schemas are only
                    // the fallback.
                    if (_Settings.ApplySchemaOverride)
                    {
                        // Parsed as (schema paths present) || (dependency files present), because
                        // && binds tighter than ||.
                        if (_Settings.SchemaLocation != null && _Settings.SchemaLocation.Count > 0 || (_Settings.DependencyFiles != null && _Settings.DependencyFiles.Count > 0))
                        {
                            SchemaSet = GetUserDefinedSchemas(_Settings.SchemaLocation, SchemaSet);
                        }
                    }
                    else if (_PreParser.HasSchemas)
                    {
                        SchemaSet = _PreParser.SchemaSet;
                    }
                    else if (_Settings.SchemaLocation != null && _Settings.SchemaLocation.Count > 0 || (_Settings.DependencyFiles != null && _Settings.DependencyFiles.Count > 0))
                    {
                        SchemaSet = GetUserDefinedSchemas(_Settings.SchemaLocation, SchemaSet);
                    }

                }
                else if (_PreParser.HasSchemas)
                {
                    // Without manual schemas, only the schemas referenced by xsi attributes are
                    // used.
                    SchemaSet = _PreParser.SchemaSet;
                }

                xmlReadersettings.Schemas = SchemaSet;

                //If there are relative path issues due to User Defined Schema Locations, they are solved by setting the XmlResolver
                xmlReadersettings.XmlResolver = new XmlCatalogResolver(_dependencyFiles.Select(x => x.FullPath).ToList());
               // Example: a manual setup whose schema paths all fail File.Exists and that has no
               // master dependency file leaves Count at 0, so the warning branch runs.
               if (xmlReadersettings.Schemas.Count > 0)
                {
                    using (Stream fileStream = File.OpenRead(fileName))
                    {
                        XmlReader Validatingreader = XmlReader.Create(
                                                fileStream, xmlReadersettings);
                        // Reading to the end drives validation; events go to ValidationCallBack.
                        while (Validatingreader.Read())
                        {
                            //Nothing to do here
                        }
                        fileStream.Flush();
                        fileStream.Dispose();
                        fileStream.Close();
                    }
                }
                else
                {
                    if (_ReportNoDTDOrSchema)
                    {
                        // The no-schema warning counts toward ErrorCount even though it is
                        // reported at warning level.
                        _ErrorsCount++;
                        _NativeTextLocationMessageReporter.ReportMessage(this, XmlFilterResources.VerifierName, ErrorLevel.Warning, XmlFilterResources.NoSchema, null);

                    }
                }

             
            }
            catch (Exception e)
            {
                _NativeTextLocationMessageReporter.ReportMessage(this, XmlFilterResources.VerifierName, ErrorLevel.Error, e.Message, null);
            }
            finally
            {
                DeleteTemporaryFilesAndFolders();
            }
        }

        #endregion

        #region Initialize Message Reporter

        /// <summary>
        /// Must be set before Verify; every message this class emits goes through this reporter.
        /// </summary>
        public void InitializeMessageReporter(INativeTextLocationMessageReporter messageReporter)
        {
			_NativeTextLocationMessageReporter = messageReporter;
		}

        #endregion

        #region Delete Temporary Files and Folders 

        /// <summary>
        /// Deletes the whole directory when deserialization created one, otherwise only the file; a
        /// failure on one entry is swallowed so cleanup continues with the rest.
        /// </summary>
        private void DeleteTemporaryFilesAndFolders()
        {
            if (_dependencyFiles != null && _dependencyFiles.Count > 0)
            {
                foreach (DeserializeFileInfo file in _dependencyFiles)
                {
                    try
                    {
                        if (file.IsDirectoryCreated)
                        {
                            Directory.Delete(Path.GetDirectoryName(file.FullPath), true);
                        }
                        else if (file.IsFileCreated)
                        {
                            File.Delete(file.FullPath);
                        }
                    }
                    catch
                    {
                        //do nothing
                    }
                }
            }               
        }


        #endregion

        #region Callbacks

        /// <summary>
        /// Each event gets a start and end at the same line and column, so it marks a point rather
        /// than a span; the third event, for example, stores ErrorCount 3.
        /// </summary>
        private void ValidationCallBack(Object sender, ValidationEventArgs args)
        {
            _ErrorsCount++;
            NativeTextLocation sLocation = new NativeTextLocation(args.Exception.LineNumber, args.Exception.LinePosition)
            ;
            NativeTextLocation eLocation = new NativeTextLocation(args.Exception.LineNumber, args.Exception.LinePosition);
            errordetails.ErrorCount = _ErrorsCount;
            errordetails.ErrorSeverity = args.Severity;
            // Passing true selects the innermost exception's message instead of the full exception
            // text.
            errordetails.ErrorMessage = FormatErrorMessage(true, args);
            errordetails.ErrorFromLocation = sLocation;
            errordetails.ErrorUptoLocation = eLocation;


            if (ErrorDetailList == null)
                ErrorDetailList = new List<_ErrorDetails>();

            ErrorDetailList.Add(errordetails);

        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Adds each existing schema path, then writes every dependency file to disk under its
        /// user-given name and adds only the master files to the set; the rest stay on disk so
        /// includes and imports can resolve through the catalog resolver.
        /// </summary>
        private XmlSchemaSet GetUserDefinedSchemas(ICollection<string> schemas, XmlSchemaSet SchemaSet)
        {
           
            foreach (string file in schemas)
            {
                // Paths that do not exist are skipped without a message.
                if (File.Exists(file))
                    SchemaSet.Add(null, XmlReader.Create(file));

            }

            List<string> masterFilePaths = new List<string>();
            foreach (DependencyFile file in _Settings.DependencyFiles)
            {
                DeserializeFileInfo info = FileSerializer.DeserializeFile(file.File);
                if (info.IsFileCreated)
                {
                    string directoryPath = Path.GetDirectoryName(info.FullPath);
                    // Example: a temp file deserialized into directory D for a dependency named
                    // types.xsd is moved to types.xsd in D, so a schema importing types.xsd by
                    // relative name finds it.
                    string filePath = Path.Combine(directoryPath, Path.GetFileName(file.Filename));
                    // An existing file of that name is removed first, because File.Move throws
                    // when the target already exists.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    //Make sure the file has the proper name as in the user supplied xsd
                    File.Move(info.FullPath, filePath);
                    if (file.IsMasterFile)
                    {
                        masterFilePaths.Add(filePath);
                    }
                    // Recorded with the final path so cleanup deletes the renamed file or its
                    // directory.
                    _dependencyFiles.Add(new DeserializeFileInfo(info.IsFileCreated, info.IsDirectoryCreated, filePath));
                }
            }

            foreach (string filePath in masterFilePaths)
            {
                //In this only the master xsds are added to the schemaset for validation, rest are used for
                //resolving external references.
                SchemaSet.Add(null, XmlReader.Create(filePath));
            }

            return SchemaSet;
        }


        /// <summary>
        /// Returns the path to validate: a copy of the main file beside the first created
        /// dependency file, or the original path when there are no dependencies or none was
        /// created.
        /// </summary>
        private string GetUserDefinedDTDLocation(string filePath)
        {
            string returnFilepath = string.Empty;
            // With no dependency files, the DTD is resolved from the file's original location.
            if (_Settings.DependencyFiles.Count == 0)
            {
                return filePath;
            }
            //Just create the dependency files in the same directory which can be used as relative path by the 
            //main file.
            foreach (DependencyFile file in _Settings.DependencyFiles)
            {
                DeserializeFileInfo info = FileSerializer.DeserializeFile(file.File);
                if (info.IsFileCreated)
                {
                    string directoryPath = Path.GetDirectoryName(info.FullPath);
                    string path = Path.Combine(directoryPath, Path.GetFileName(file.Filename));
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    //Make sure the file has the proper name 
                    File.Move(info.FullPath, path);
                    _dependencyFiles.Add(new DeserializeFileInfo(info.IsFileCreated, info.IsDirectoryCreated, path));

                    //copy the main file into the same directory
                    if (string.IsNullOrEmpty(returnFilepath))
                    {
                        returnFilepath = Path.Combine(directoryPath, Path.GetFileName(filePath));
                        try
                        {
                            // The overwrite flag replaces any existing file of the same name in
                            // that directory.
                            File.Copy(filePath, returnFilepath, true);
                        }
                        catch
                        {
                            //Do nothing

                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(returnFilepath))
            {
                returnFilepath = filePath;
            }
            return returnFilepath;

        }


        /// <summary>
        /// With DisplayShortMessage true, returns the innermost exception's message; otherwise
        /// returns the full exception text.
        /// </summary>
        private string FormatErrorMessage(bool DisplayShortMessage, ValidationEventArgs ExceptionArg)
        {
            string msg;
         
            if ((ExceptionArg.Exception.GetBaseException()) != null &&
                        (DisplayShortMessage != false))
            {
                msg = ExceptionArg.Exception.GetBaseException().Message.ToString();
            }
            else
            {
                msg = ExceptionArg.Exception.ToString();
            }

            return msg;
        }



        #endregion

        #region Display Error Message 

        /// <summary>
        /// Includes validation events and no-schema warnings from all Verify calls on this
        /// instance, since the counter is only ever incremented.
        /// </summary>
        public int ErrorCount
        {
            get { return _ErrorsCount; }
        }


        /// <summary>
        /// Maps XmlSeverityType.Error to an error and every other severity to a warning, then
        /// reports each queued event with its range.
        /// </summary>
        private void DisplayErrorMessage()
        {
            ErrorLevel errLvl;

            if (_NativeTextLocationMessageReporter != null && ErrorDetailList != null && ErrorDetailList.Count > 0)
            {
                foreach (_ErrorDetails errDetails in ErrorDetailList)
                {
                    if (errDetails.ErrorSeverity == XmlSeverityType.Error)
                        errLvl = ErrorLevel.Error;
                    else
                        errLvl = ErrorLevel.Warning;
                    _NativeTextLocationMessageReporter.ReportMessage(this, XmlFilterResources.VerifierName, errLvl, errDetails.ErrorMessage, errDetails.ErrorFromLocation, errDetails.ErrorUptoLocation);
                }
            }

        }

        #endregion

        #region Verify Functions

        /// <summary>
        /// Write-only switch for the no-schema warning, checked both in Verify and in
        /// VerifyWithSchemas.
        /// </summary>
        public bool ReportNoDTDOrSchema
        {
            set { _ReportNoDTDOrSchema = value; }
        }

        /// <summary>
        /// fileName is the file actually read; originalFilePath goes to the pre-parser, which uses
        /// its directory to resolve relative schema locations.
        /// </summary>
        public void Verify(string fileName, string originalFilePath)
        {
            _PreParser.Analyze(fileName, originalFilePath);

            if (_PreParser.IsFragment)
            {
                //Since validation of fragments is not sensible, we don't validate them.
                return;
            }

            // Order matters: manual schema selection overrides a DTD, and a DTD or inline schema
            // is preferred over schemas referenced through xsi attributes.
            if (_Settings.ManuallySpecifySchema)
            {
                VerifyWithSchemas(fileName);
            }
            else if (_PreParser.HasDTD || _PreParser.HasEmbeddedSchema)
            {
                VerifyWithDTDOrEmbeddedSchema(fileName);
            }
            else if (_PreParser.HasSchemas)
            {
                VerifyWithSchemas(fileName);
            }
            else if (_ReportNoDTDOrSchema)
            {
                _ErrorsCount++;
                _NativeTextLocationMessageReporter.ReportMessage(this, XmlFilterResources.VerifierName, ErrorLevel.Warning, XmlFilterResources.NoSchema, null);

            }

            // Runs after every path except the fragment return, so queued events are reported
            // after any exception or no-schema message already sent.
            DisplayErrorMessage();
           
        }



        #endregion
    }
}
