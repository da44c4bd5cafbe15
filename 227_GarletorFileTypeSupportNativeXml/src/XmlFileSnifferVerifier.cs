/*
 * Wraps an XmlVerifierImpl so file detection can validate a candidate XML file. Initialize builds
 * a fresh implementation from the held verification settings and keeps the message reporter.
 * Verify hands that reporter to the implementation and runs it, and HasErrors then reads its error
 * count. Verify does nothing until Initialize has run, since it requires an implementation.
 */
using System.Xml;
using System.Xml.Schema;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public class XmlFileSnifferVerifier
    {
        private VerificationSettings _VerificationSettings;
        private VerificationSettings VerificationSettings
        {
            set { _VerificationSettings = value; }
            get { return _VerificationSettings; }
        }

        private XmlVerifierImpl _VerifierImpl;
        private INativeTextLocationMessageReporter _MessageReporter;

        /// <summary>
        /// True only when an implementation exists, it counted at least one error, and
        /// TreatAllWarningsAsParseErrors is set. For example, ErrorCount 3 with that flag off
        /// yields false, so the file is still accepted.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                if (null != _VerifierImpl)
                {
                    // now, depending on the severity, we need to handle warnings as well... 
                    // Usually, warnings are 'allowed'; 
                    if ((_VerifierImpl.ErrorCount > 0) && (_VerificationSettings.TreatAllWarningsAsParseErrors == true))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                return false;
            }
        }


        public XmlFileSnifferVerifier()
        {
        }


        public void Initialize(INativeTextLocationMessageReporter messageReporter)
        {
            _VerifierImpl = new XmlVerifierImpl(_VerificationSettings);

            _VerifierImpl.ReportNoDTDOrSchema = _VerificationSettings.ReportWarningIfNoDTDOrSchemaFound;

            _MessageReporter = messageReporter;
        }


        public void Verify(string fileName)
        {
            // Runs only when settings exist and ValidateDuringFileDetection is on. The file name
            // is passed as both arguments.
            if ((_VerificationSettings != null) && (_VerificationSettings.ValidateDuringFileDetection == true) && (_VerifierImpl != null))
            {
                _VerifierImpl.InitializeMessageReporter(_MessageReporter);

                _VerifierImpl.Verify(fileName, fileName);
            }
        }


    }
}
