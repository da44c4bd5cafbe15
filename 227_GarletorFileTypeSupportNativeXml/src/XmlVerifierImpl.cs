using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.XmlUtilities;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace Garletor.FileTypeSupport.Native.Xml
{
  internal class XmlVerifierImpl
	{
  		private const string ORIGINAL_XMLSCHEMA_DEPENDENCYFILEID  = "http://www.filetypes.example/Garletor.FileTypeSupport.Native.Xml/XmlSchemaFile";		
  		private VerificationSettings _Settings ;
		private XmlVerifierPreParser _PreParser = new XmlVerifierPreParser();	  
		private StringBuilder _localxml = new StringBuilder();
        private List<_ErrorDetails> ErrorDetailList;
        private INativeTextLocationMessageReporter _NativeTextLocationMessageReporter;
        private _ErrorDetails errordetails;
        private int _ErrorsCount = 0;
        private bool _ReportNoDTDOrSchema = true;

		public XmlVerifierImpl(VerificationSettings settings)
		{
      _Settings = settings;
		}

        #region Public Properties
        public int ErrorCount
        {
            get { return _ErrorsCount; }
        }

        public bool ReportNoDTDOrSchema
        {
            set { _ReportNoDTDOrSchema = value; }
        }
        #endregion

        #region MessageReporter
        public void InitializeMessageReporter(INativeTextLocationMessageReporter messageReporter)
        {
            _NativeTextLocationMessageReporter = messageReporter;
        }
        #endregion
        
        #region Verify
        public void Verify(string fileName, string originalFilePath ) 
		{
			// Analyze reads the original file too, so schema references come from the source even
			// though the translated file is validated.
			_PreParser.Analyze(fileName,originalFilePath);
            // Fragments are skipped with no note, since they cannot be validated as whole
            // documents.
            if (_PreParser.IsFragment == true)
                return;
			// Manual schema settings win over any DTD or schema found in the file.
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
            else if (_ReportNoDTDOrSchema == true)
            {
                _ErrorsCount++;
                _NativeTextLocationMessageReporter.ReportMessage(this,
                    XmlFilterResources.VerifierName,
                    ErrorLevel.Note,
                    XmlFilterResources.NoSchema,
                    null);
            }
            // Callback errors are collected during reading and reported all together here, after
            // validation ends.
            DisplayErrorMessage();
		}
		#endregion

		#region VerifyWithDTDOrEmbeddedSchema
		private void VerifyWithDTDOrEmbeddedSchema(string fileName)
		{
			try
			{
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				if (_PreParser.HasDTD)
				{
					// DTD processing must be allowed for DTD validation; with no resolver,
					// external DTD files are not fetched.
					readerSettings.ProhibitDtd = false;
					readerSettings.XmlResolver = null;
					readerSettings.ValidationType = ValidationType.DTD;
				}
				else if (_PreParser.HasEmbeddedSchema)
				{
					// The inline-schema flag lets the reader validate against a schema carried
					// inside the document itself.
					readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
					readerSettings.ValidationType = ValidationType.Schema;
				}
				else
				{
					readerSettings.ValidationType = ValidationType.Schema;
				}
				readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
				readerSettings.IgnoreWhitespace = true;
				readerSettings.IgnoreComments = true;
				readerSettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
				// Reading to the end is what triggers validation; problems reach
				// ValidationCallBack rather than throwing.
				using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
				{
					while (reader.Read());
				}
			}
			catch(System.Exception exception)
			{
				// Parse errors and I/O failures end up here; they are reported straight away, not
				// added to the count or the deferred list.
				_NativeTextLocationMessageReporter.ReportMessage(
					this,
					XmlFilterResources.VerifierName,
                    ErrorLevel.Error,
					exception.Message,
                    null);
			}
		}
		#endregion VerifyWithDTDOrEmbeddedSchema

		#region VerifyWithSchemas
		private void VerifyWithSchemas(string fileName)
		{
			try
			{
				XmlSchemaSet schemaSet = new XmlSchemaSet();
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
				readerSettings.IgnoreWhitespace = true;
				readerSettings.IgnoreComments = true;
				readerSettings.ProhibitDtd = false;
				readerSettings.XmlResolver = null;
				readerSettings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
				readerSettings.ValidationType = ValidationType.Schema;
                // First check to see which of the schemas have been specified.
                // If the user has manually specified schema, then :
                //      a) When the ApplySchemaOverride flag is true, we will validate the xml ONLY against the use specified schemas.
                //      b) In the above case, if there are no use specified schema, then we will resort to the default behaviour
                //      Hence effectively, when override is false we will default to the case where schemas are present in the xml.
                // When the user has NOT specified schema always give preference to the schema info in the xml itself
				if (_Settings.ManuallySpecifySchema == true)
				{
                    //User specified schema we check if the override flag is turned on or off.
					if (_Settings.ApplySchemaOverride == true)
					{
	                    // We use the user specified schemas to verify the xml only when the override switch is true.
						if (_Settings.SchemaLocation != null && _Settings.SchemaLocation.Count > 0)
						{
							// With override on and no usable locations, the set stays empty and
							// the no-schema note follows.
							schemaSet = GetUserDefinedSchemas(_Settings.SchemaLocation, schemaSet);
						}
					}
                    // But if the override switch if false (or is true but no schema were specified by the user), we will check if there are 
                    // any schema references embedded in the xml itself.
					else
					{
						if (_PreParser.HasSchemas)
						{
							schemaSet = _PreParser.SchemaSet;
						}
                        // If there are schema embedded in the xml- schemaset property of the preparser will return the schema references
                        // If  there are no schema embedded in the xml and there are some user specified schema. we will resort to the 
                        // user specified schema
						else if (_Settings.SchemaLocation != null && _Settings.SchemaLocation.Count > 0)
						{
							schemaSet = GetUserDefinedSchemas(_Settings.SchemaLocation, schemaSet);
						}
					}
				}
                // The user has NOT specified a schema. Will always prefer to validate the xml against the schema 
                // references given in the xml
				else
				{
					if (_PreParser.HasSchemas)
					{
						schemaSet = _PreParser.SchemaSet;
					}
				}
				readerSettings.Schemas = schemaSet;
				// An empty set means no validation is run at all.
				if (readerSettings.Schemas.Count > 0)
				{
				    using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
				    {
					   while (reader.Read());
				    }
				}
 				else if (_ReportNoDTDOrSchema == true)
				{
                    _ErrorsCount++;
				    _NativeTextLocationMessageReporter.ReportMessage(
					   this,
					   XmlFilterResources.VerifierName,
					   ErrorLevel.Note,
					   XmlFilterResources.NoSchema,
						null);				
				}	
			}
			catch(System.Exception exception)
			{
				_NativeTextLocationMessageReporter.ReportMessage(
					this,
					XmlFilterResources.VerifierName,
                    ErrorLevel.Error,
					exception.Message,
                    null);
			}
		}
		#endregion VerifyWithSchemas

        #region GetSchemas
		public XmlSchemaSet GetUserDefinedSchemas(System.Collections.ArrayList schemas, XmlSchemaSet SchemaSet)
		{
			foreach (string schemaLocation in schemas)
			{
				// Missing files are skipped silently, so a set of bad paths gives an empty set.
				if (File.Exists(schemaLocation))
				{
					// A null target namespace makes the set take the namespace declared in the
					// schema.
					SchemaSet.Add(null, XmlReader.Create(schemaLocation));
				}
			}
			return SchemaSet;
		}
        #endregion
       
        #region ValidationCallback
        private void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            _ErrorsCount++;
            // Start and end are the same point because the parser gives only one position per
            // problem.
            NativeTextLocation fromLocation = new NativeTextLocation(args.Exception.LineNumber, args.Exception.LinePosition);
            NativeTextLocation toLocation = new NativeTextLocation(args.Exception.LineNumber, args.Exception.LinePosition);
            // errordetails is a struct, so Add stores a copy and reusing this field for the next
            // error does not change earlier entries.
            errordetails.ErrorCount = _ErrorsCount;
            errordetails.ErrorSeverity = args.Severity;
            errordetails.ErrorMessage = FormatErrorMessage(true, args);
            errordetails.ErrorFromLocation = fromLocation;
            errordetails.ErrorUptoLocation = toLocation;

            //saving info into collection
            if (ErrorDetailList == null)
            {
                // Created on the first error so DisplayErrorMessage can tell no errors from an
                // empty list.
                ErrorDetailList = new List<_ErrorDetails>();
            }
            ErrorDetailList.Add(errordetails);
        }
        
        ///<summary>Private method to format the vierifer message</summary>
        private string FormatErrorMessage(bool DisplayShortMessage, ValidationEventArgs ExceptionArg)
        {
            string formattedMessage;

            //In certain cases, GetBaseException() will return null. In such cases, need to use the InnerException property to get
            //the exception details.
            if ((ExceptionArg.Exception.GetBaseException() != null) && (DisplayShortMessage != false))
            { formattedMessage = ExceptionArg.Exception.GetBaseException().Message.ToString(); }
            else
            {
                formattedMessage = ExceptionArg.Exception.ToString();
            }
            return formattedMessage;
        }

        private void DisplayErrorMessage()
        {
            if(_NativeTextLocationMessageReporter != null)
            {
                if (ErrorDetailList != null && ErrorDetailList.Count > 0)
                { 
                    foreach(_ErrorDetails errordetails in ErrorDetailList)
                    {
                        _NativeTextLocationMessageReporter.ReportMessage(this,
                                                                         XmlFilterResources.VerifierName,
                                                                         (errordetails.ErrorSeverity == XmlSeverityType.Error ? ErrorLevel.Error : ErrorLevel.Warning),
                                                                         errordetails.ErrorMessage,
                                                                         errordetails.ErrorFromLocation,
                                                                         errordetails.ErrorUptoLocation);
                    }
                }
            }   
        }
        #endregion

        #region _ErrorDetails
        // A structure to hold the error details. We display it at the end (if any).
        private struct _ErrorDetails
        {
            public string ErrorMessage;
            public int ErrorCount;
            public XmlSeverityType ErrorSeverity;
            public NativeTextLocation ErrorFromLocation;
            public NativeTextLocation ErrorUptoLocation;
        }
        #endregion _ErrorDetails
	}
}
