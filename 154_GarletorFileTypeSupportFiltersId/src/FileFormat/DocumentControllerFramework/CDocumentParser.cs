/*
 * Drives reading and writing of an unpacked package folder. Parse loads the main designmap file
 * into a new CDocument, then the graphics, preferences and styles parts it points to, and Update
 * writes the edited parts back. Initialize must come before Parse, and Parse before Update,
 * because Parse creates both the document controller and the Document that every write step uses.
 * Part paths taken from the document pass through GetPackagePath, which rejects any that resolve
 * outside the folder.
 */
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.ComponentModel.Design;


    namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
    {
        public class CDocumentParser
        {
            /// <summary>
            /// Null until Parse runs ReadDocument; Update and the write methods use it without a
            /// null check.
            /// </summary>
            public CDocument Document { get; set; }

            private CDocumentController _DocumentController;
            private string _ExtracedtArchivePath;
            private IFilterFactory _Factory;
            private SettingsCollection _Settings;

            public void Initialize(IFilterFactory factory, string extractedArchivePath, SettingsCollection settings)
            {
                this._ExtracedtArchivePath = extractedArchivePath;
                this._Factory = factory;
                this._Settings = settings;
            }

            public void Parse()
            {
                // The controller is created here rather than in Initialize, so Update also depends
                // on Parse having run.
                _DocumentController = (CDocumentController)this._Factory.GetInstanceByName("CDocumentController");

                _DocumentController.Intialize(_Factory, _ExtracedtArchivePath);

                // ReadDocument must come first: the graphics and styles steps read their part
                // paths from the Document it creates, and they return early if that Document is
                // null.
                this.ReadDocument();
                this.ReadGraphics();
                this.ReadStyles();

            }

            public event EventHandler<ProgressEventArgs> Progress;

            public void Update()
            {

                this.WriteSpreads();
                this.WriteStyles();

                // A package without file information has none to write.
                if (_Settings.Common.ProcessFileInfo != Garletor.FileTypeSupport.Filters.Idml.Common.MultiSelect.False && Document.FileInformation != null)
                    this.WriteFileInfo();

                this.WritePreferences();
                this.WriteDocument();

            }

            private void WritePreferences()
            {
                // Preferences are written only when FnOption or IndexOption is set; otherwise the
                // preferences part keeps the content it was read with.
                if (Document.FnOption != null || Document.IndexOption != null)
                    _DocumentController.UpdateResource(FileType.PREFERENCES, GetPackagePath(Document.PreferencesPath), Document, _Settings);
            }

            private string GetPackagePath(string relativePath)
            {
                // Joins the path with "//" and then checks its normalized form. For example, base
                // C:\pkg with "Resources/Styles.xml" normalizes to C:\pkg\Resources\Styles.xml,
                // which lies inside the base, so the joined string is returned unnormalized. With
                // "..\x.xml" it normalizes to C:\x.xml, so InvalidDataException is thrown. When
                // the base is empty, the current directory stands in for the base.
                string path = _ExtracedtArchivePath + "//" + relativePath;
                bool hasBase = !string.IsNullOrEmpty(_ExtracedtArchivePath);
                string basePath = System.IO.Path.GetFullPath(hasBase ? _ExtracedtArchivePath : ".");
                string fullPath = System.IO.Path.GetFullPath(hasBase ? path : System.IO.Path.Combine(basePath, relativePath ?? string.Empty));
                string separator = System.IO.Path.DirectorySeparatorChar.ToString();
                // The trailing separator stops a sibling folder such as C:\pkg2 from passing the
                // prefix test against C:\pkg.
                if (!basePath.EndsWith(separator))
                    basePath += separator;
                if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new System.IO.InvalidDataException("Resource path lies outside the package folder: " + relativePath);
                return path;
            }

            private void ReadDocument()
            {

                Document = (CDocument)_Factory.CreatePhysicalInstance("CDocument");
            
                Document.Settings = _Settings;

                // The designmap file has a fixed name at the package root, unlike the other parts,
                // whose paths come from the document.
                _DocumentController.ReadResource(FileType.DOCUMENT, _ExtracedtArchivePath + "//designmap.xml", Document, _Settings);

                FireOnProgress(17);
            }

            private void FireOnProgress(float percent)
            {
                if (Progress != null)
                    Progress(this, new ProgressEventArgs((byte)percent));
            }

            protected void ReadStyles()
            {
                if (Document == null)
                    return;

                // Preferences are read before styles, and a part is skipped when the document
                // gives it no path.
                if (!string.IsNullOrEmpty(Document.PreferencesPath))
                    _DocumentController.ReadResource(FileType.PREFERENCES, GetPackagePath(Document.PreferencesPath), Document, _Settings);

                if (!string.IsNullOrEmpty(Document.StylesPath))
                    _DocumentController.ReadResource(FileType.STYLES, GetPackagePath(Document.StylesPath), Document, _Settings);

                FireOnProgress(20);

            }

            protected void ReadGraphics()
            {
                if (Document == null)
                    return;

                if (!string.IsNullOrEmpty(Document.GraphicsPath))
                    _DocumentController.ReadResource(FileType.GRAPHICS, GetPackagePath(Document.GraphicsPath), Document, _Settings);

                FireOnProgress(18);

            }

            protected void WriteFileInfo()
            {

                FileInfoProcessor fileInfoProcessor = (FileInfoProcessor)_Factory.GetInstanceByName("FileInfoProcessor");

                // The generator takes the document's stored file-info XML and the package folder
                // as its target.
                fileInfoProcessor.Initialize(_Factory, Document.Settings, Document.FileInformation, Document.FileInformation.FileInfoXml, _ExtracedtArchivePath, RuleFileType.GENERATOR);

                fileInfoProcessor.GenerateFileInfoXML();

            }

            protected void WriteDocument()
            {
                CDocumentProcessor documentProcessor = (CDocumentProcessor)_Factory.GetInstanceByName("CDocumentProcessor");

                documentProcessor.Initialize(_Factory, Document, RuleFileType.GENERATOR, _ExtracedtArchivePath + "//designmap.xml");

                documentProcessor.ProcessDocument();
            }

            protected void WriteStyles()
            {
                CStyleProcessor styleProcessor = (CStyleProcessor)_Factory.GetInstanceByName("CStyleProcessor");

                styleProcessor.Initialize(_Factory, Document, RuleFileType.GENERATOR, _ExtracedtArchivePath + "//Resources//Styles.xml");

                styleProcessor.ProcessStyle();
            }

            protected void WriteSpreads()
            {
                CSpreadProcessor spreadProcessor = (CSpreadProcessor)_Factory.GetInstanceByName("CSpreadProcessor");

                // One spread processor is reinitialized for each id and empty ids are skipped; an
                // id such as u1 targets Spreads//Spread_u1.xml inside the package.
                foreach (string spreadId in Document.SpreadsToUpdate)
                {
                    if (!string.IsNullOrEmpty(spreadId))
                    {
                        string fileName = "Spread_" + spreadId + ".xml";

                        spreadProcessor.Initialize(_Factory, Document, RuleFileType.GENERATOR, GetPackagePath("Spreads//" + fileName));

                        spreadProcessor.ProcessSpread(_Settings);
                    }
                }

            }
        }
    }
