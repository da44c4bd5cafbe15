/*
 * Turns a native XML output file into an HTML preview in place. Tweak copies the configured or
 * default XSLT stylesheet and its dependency files beside the output, transforms the XML into a
 * temporary file and swaps it in for the output. It then lets the base tweaker resolve the span
 * replacements and writes CSS and JavaScript into the page head. Preview settings must be set
 * through InitializeSettings or the PreviewSettings property before Tweak runs; if they are null,
 * Tweak returns without touching the file. The default stylesheet goes through Transform, which
 * detects fragments and rewrites entity markers, while a configured one goes through Transform2,
 * whose resolver searches below the stylesheet folder. Both transforms change the process working
 * directory while they run and restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security.Policy;

using ISettingsAware = Garletor.FileTypeSupport.Framework.IntegrationApi.ISettingsAware;
using ISettingsBundle = Garletor.Core.Settings.ISettingsBundle;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.Properties;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
    /// <summary>
    /// A file tweaker that produces xml navigable previews from Xml Documents
    /// </summary>
    internal class XmlNavigablePreviewFileTweaker : XmlFilePostTweaker, INativeOutputSettingsAware, ISettingsAware
    {
        #region Constants
        /// <summary>
        /// Literal markup pasted into the transformed HTML. The head tags are used only when the
        /// page has no usable head element and one has to be built around the injected blocks.
        /// </summary>
        private const string STYLE_START_TAG = "<style type='text/css' >";
        private const string STYLE_END_TAG = "</style>";
        private const string SCRIPT_START_TAG = "<script type=\"text/javascript\" >";
        private const string SCRIPT_END_TAG = "</script>";
        private const string HEADER_START_TAG = "<head>";
        private const string HEADER_END_TAG = "</head>";
        #endregion

        #region Private
        /// <summary>
        /// Working directory saved before a transform changes it, so that both the success path and
        /// the exception path can put it back.
        /// </summary>
        private string _OriginalDirectory;
        /// <summary>
        /// When null, Tweak leaves the output file untouched.
        /// </summary>
        private PreviewSettings _LoadedPreviewSettings;

        /// <summary>
        /// Null means the stylesheet embedded in the assembly is injected instead of a file on
        /// disk.
        /// </summary>
        private string _CssPath;
        /// <summary>
        /// Null means the embedded helper script is injected instead of a file on disk.
        /// </summary>
        private string _JSPath;

        /// <summary>
        /// Span ids found by BuildSpanMap, stored as both key and value so that each id appears
        /// once. GetAdditionalScriptFunctions emits one lookup per key.
        /// </summary>
        private Dictionary<string, string> _spanMap = new Dictionary<string, string>();

        #endregion

        #region Public Properties
        /// <summary>
        /// Specifies the CSS that should be used to style the preview
        /// </summary>
        public string CssPath
        {
            get { return _CssPath; }
            set { _CssPath = value; }
        }

        /// <summary>
        /// Specifies the JS that will be used to help alter the appearance of the XML Preview
        /// </summary>
        public string JSPath
        {
            get { return _JSPath; }
            set { _JSPath = value; }
        }

        public PreviewSettings PreviewSettings
        {
            get { return _LoadedPreviewSettings; }
            set { _LoadedPreviewSettings = value; }
        }
        #endregion

        #region Inits
        /// <summary>
        /// Constructs this file tweaker object
        /// </summary>
        public XmlNavigablePreviewFileTweaker()
        {
            // Each pair maps marker text that may appear in the stylesheet output to the span
            // markup it stands for. The pairs are handed to the base class through ReplaceInfo and
            // take effect when base.Tweak runs.
            List<Pair<string, string>> rplcInfo = new List<Pair<string, string>>();
            rplcInfo.Add(new Pair<string, string>("GARLETOR_SPAN_START_TAG_OPEN{", "<span"));
            rplcInfo.Add(new Pair<string, string>("GARLETOR_SPAN_START_TAG_CLOSE}", ">"));
            rplcInfo.Add(new Pair<string, string>("GARLETOR_SPAN_END_MARKER", "</span>"));
            ReplaceInfo = rplcInfo;
        }
        #endregion

        /// <summary>
        /// Loads the preview settings (the style sheet and its files) of the file type's configuration.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // Replaces any settings assigned earlier through the PreviewSettings property with a
            // fresh copy read from the bundle for this configuration.
            _LoadedPreviewSettings = new PreviewSettings();
            _LoadedPreviewSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        #region Implementation

        /// <summary>
        /// Tweaks the specified file
        /// </summary>
        /// <param name="outputFileProperties">The file to be tweaked</param>
        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            // Records whether the embedded default stylesheet is in use; this later selects
            // Transform over Transform2.
            bool defaultStyleSheetWasWritOut = false;

            if (_LoadedPreviewSettings == null)
            {
                return;
            }

            FileStringConverter converter = new FileStringConverter();

            // Despite the name, this holds the folder of the output file. The stylesheet, its
            // dependency files and the temporary transform result are all placed there.
            string FName = Path.GetDirectoryName(outputFileProperties.OutputFilePath);

            string transformFileName = string.Empty;

            // Only the file name of the configured stylesheet is kept, so a setting of
            // "C:\styles\view.xsl" with output in "D:\out" gives "D:\out\view.xsl".
            if (!string.IsNullOrEmpty(_LoadedPreviewSettings.DependencyFileManager.BaseTransformFileName))
            {
                transformFileName = Path.Combine(FName, Path.GetFileName(_LoadedPreviewSettings.DependencyFileManager.BaseTransformFileName));
            }
            else
            {
                // With no configured stylesheet, the embedded default is written out as
                // Default.xsl next to the output, overwriting any file of that name.
                transformFileName = Path.Combine(FName, "Default.xsl");
                WriteOutDefaultStyleSheet(transformFileName);
                defaultStyleSheetWasWritOut = true;
            }

            DeserializeFileInfo deserializeFile;
            // The converter writes the stored stylesheet content to a temporary file, which is
            // then moved onto transformFileName. An existing file there is deleted first because
            // File.Move does not overwrite. If no file was created, the target is left as it was.
            if (_LoadedPreviewSettings.DependencyFileManager.BaseTransform != null)
            {
                deserializeFile = converter.DeserializeFile(_LoadedPreviewSettings.DependencyFileManager.BaseTransform.File);
                if (deserializeFile.IsFileCreated)
                {
                    if (File.Exists(transformFileName))
                    {
                        File.Delete(transformFileName);
                    }
                    File.Move(deserializeFile.FullPath, transformFileName);
                }
            }

            // Each dependency file keeps its relative folder under the output folder: RelativePath
            // "img" with Filename "C:\src\logo.png" gives "<output folder>\img\logo.png". The
            // folder is created first because File.Move needs it to exist, and an existing target
            // is deleted so the move can succeed.
            foreach (DependencyFile depFile in _LoadedPreviewSettings.DependencyFileManager.DependencyFiles)
            {
                string depFileName = Path.Combine(depFile.RelativePath, Path.GetFileName(depFile.Filename));
                depFileName = Path.Combine(FName, depFileName);
                string path = Path.GetDirectoryName(depFileName);
                Directory.CreateDirectory(path);
                deserializeFile = converter.DeserializeFile(depFile.File);
                if (deserializeFile.IsFileCreated)
                {
                    if (File.Exists(depFileName))
                    {
                        File.Delete(depFileName);
                    }
                    File.Move(deserializeFile.FullPath, depFileName);
                }
            }


            string transformedTempFile;
            // The default stylesheet goes through Transform, which handles fragments and entity
            // markers. A configured stylesheet goes through Transform2 with its searching
            // resolver.
            if (defaultStyleSheetWasWritOut)
            {
                transformedTempFile = Transform(outputFileProperties.OutputFilePath, transformFileName);
            }
            else
            {
                transformedTempFile = Transform2(outputFileProperties.OutputFilePath, transformFileName);
            }
            // The temporary result lies in the stylesheet folder, which is also the output folder.
            // The move therefore replaces the original XML with the HTML under the same name.
            File.Delete(outputFileProperties.OutputFilePath);
            File.Move(transformedTempFile, outputFileProperties.OutputFilePath);

            //Resolve the span replacements that were put in place of the element replacements
            base.Tweak(outputFileProperties);

            //Inject the style and script blocks in to the output html
            InjectStylesAndScriptsIntoOutputHtml(outputFileProperties.OutputFilePath);
        }

        /// <summary>
        /// Runs the XSLT at transformFilePath over the XML file and returns the path of a new file
        /// holding the result. The input is read through a custom namespace manager and a
        /// processing reader. Any failure is rethrown, wrapped in a generic transform exception,
        /// after the working directory is restored.
        /// </summary>
        protected string Transform(string xmlFilePath, string transformFilePath)
        {
            // Random names are drawn until one is unused in the stylesheet folder, so the result
            // never overwrites an existing file.
            string outputFile = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
            while (File.Exists(outputFile))
            {
                outputFile = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
            }

            _OriginalDirectory = Directory.GetCurrentDirectory();

            try
            {
                XslCompiledTransform transformer = new XslCompiledTransform();
                FileStream transformStream = new FileStream(transformFilePath, FileMode.Open, FileAccess.Read);
                XmlTextReader transformReader = new XmlTextReader(transformStream);
                // DTDs are allowed in the stylesheet, so a stylesheet that declares entities can
                // still load.
                transformReader.ProhibitDtd = false;

                XsltSettings settings = new XsltSettings();
                // Enables the XSLT document() function so the stylesheet can pull in other XML
                // files.
                settings.EnableDocumentFunction = true;

                // Relative paths inside the stylesheet then resolve against the stylesheet's own
                // folder while it loads and runs.
                Directory.SetCurrentDirectory(Path.GetDirectoryName(transformFilePath));
                XmlResolver resolver = new XmlUrlResolver();
                transformer.Load(transformReader, settings, resolver);

                XmlDocument doc = new XmlDocument();
                XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);

                Stream xmlReaderStream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read);

                XmlTextReader reader = null;
                // A file that fails to parse as a document but parses as element content is read
                // as a fragment. This lets input with several top-level elements still be
                // transformed.
                if (IsFragment(xmlFilePath))
                {
                    CustomXmlNamespaceManager customMgr = new CustomXmlNamespaceManager(doc.NameTable);
                    XmlParserContext context = new XmlParserContext(null, customMgr, null, XmlSpace.Default);
                    reader = new XmlTextReader(xmlReaderStream, XmlNodeType.Element, context);
                }
                else
                {
                    CustomXmlNamespaceManager customMgr = new CustomXmlNamespaceManager(doc.NameTable);
                    XmlParserContext context = new XmlParserContext(null, customMgr, null, XmlSpace.Default);
                    reader = new XmlTextReader(xmlReaderStream, XmlNodeType.Document, context);
                }
                reader.ProhibitDtd = false;
                // External references met while reading the input are resolved by the custom
                // resolver.
                reader.XmlResolver = new CustomXmlUrlResolver();

                // mgr is a plain namespace manager over the same name table as the parser context,
                // and it is passed to the wrapping reader.
                CustomProcessingXmlReader customReader = new CustomProcessingXmlReader(reader, mgr);

                TextWriter tw = new StreamWriter(outputFile);
                // The transform reads through the wrapping reader. No argument list is passed, so
                // stylesheet parameters keep their defaults.
                transformer.Transform(customReader, null, tw);
                reader.Close();
                customReader.Close();
                tw.Close();
                transformReader.Close();
                transformStream.Close();

                // Runs only after the writer is closed, because it rereads the result file from
                // disk.
                ReplaceEntityPlaceholders(outputFile);

                Directory.SetCurrentDirectory(_OriginalDirectory);
            }
            catch (Exception e)
            {
                // Restored before rethrowing, so a failed transform does not leave the process
                // working in the stylesheet folder.
                Directory.SetCurrentDirectory(_OriginalDirectory);
                throw new Exception(Resources.GenericXmlPreviewFileTweaker_TransformException, e);
            }

            return outputFile;
        }

        /// <summary>
        /// Runs a configured stylesheet over the XML file and returns the path of a new result
        /// file. Unlike Transform, it does no fragment detection and no entity-marker rewriting.
        /// </summary>
        private string Transform2(string xmlFilePath, string transformFilePath)
        {
            string outputFile = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
            while (File.Exists(outputFile))
            {
                outputFile = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
            }

            _OriginalDirectory = Directory.GetCurrentDirectory();

            try
            {
                XslCompiledTransform transformer = new XslCompiledTransform();
                FileStream transformStream = new FileStream(transformFilePath, FileMode.Open, FileAccess.Read);
                XmlTextReader transformReader = new XmlTextReader(transformStream);
                transformReader.ProhibitDtd = false;

                XsltSettings settings = new XsltSettings();
                settings.EnableDocumentFunction = true;

                Directory.SetCurrentDirectory(Path.GetDirectoryName(transformFilePath));
                // Used while compiling the stylesheet. An include or import that is missing at its
                // literal path is searched for below the stylesheet folder.
                XmlResolver resolver = new GarletorTempManagerXmlUrlResolver();
                transformer.Load(transformReader, settings, resolver);

                // At transform time, including for document() calls, the searching resolver is
                // wrapped in an XmlSecureResolver built from this assembly's evidence. What it may
                // open is limited to what that evidence permits.
                Evidence assemblyEvidence = this.GetType().Assembly.Evidence;
                XmlSecureResolver secureResolver = new XmlSecureResolver(new GarletorTempManagerXmlUrlResolver(), assemblyEvidence);

                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                // DTDs in the input are parsed, but with no resolver, external DTDs and entities
                // are not fetched. ConformanceLevel.Auto lets the reader accept either a whole
                // document or a fragment.
                xmlReaderSettings.ProhibitDtd = false;
                xmlReaderSettings.XmlResolver = null;
                xmlReaderSettings.ConformanceLevel = ConformanceLevel.Auto;

                XmlReader reader = XmlReader.Create(xmlFilePath, xmlReaderSettings);

                TextWriter tw = new StreamWriter(outputFile);
                // The XmlWriter is closed before the TextWriter beneath it, so its buffered output
                // reaches the file.
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(tw);

                transformer.Transform(reader, null, writer, secureResolver);

                transformReader.Close();
                transformStream.Close();
                reader.Close();
                writer.Close();
                tw.Close();

                Directory.SetCurrentDirectory(_OriginalDirectory);
            }
            catch (Exception e)
            {
                Directory.SetCurrentDirectory(_OriginalDirectory);
                throw new Exception(Resources.GenericXmlPreviewFileTweaker_TransformException, e);
            }

            return outputFile;
        }

        /// <summary>
        /// Turns entity markers in the transform result back into entity references by two plain
        /// text replacements. The opening marker, then "nbsp", then "]]]" becomes "&amp;nbsp;". The
        /// file is read completely and closed before it is reopened for writing.
        /// </summary>
        private void ReplaceEntityPlaceholders(string fileName)
        {
            TextReader reader = new StreamReader(fileName);
            string contents = reader.ReadToEnd();
            reader.Close();

            contents = contents.Replace("[[SDLENTITYREF[", "&");
            contents = contents.Replace("]]]", ";");

            TextWriter writer = new StreamWriter(fileName);
            writer.Write(contents);
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Reports whether the file parses only as XML element content. It first reads the whole
        /// file as a document; if that succeeds, the answer is false. Otherwise it rereads the file
        /// as a fragment and answers true if that succeeds. A file that fails both ways also gives
        /// false, so Transform then reads it as a document.
        /// </summary>
        private bool IsFragment(string fileName)
        {
            bool docGood = false;
            bool fragGood = false;
            Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            XmlDocument document = new XmlDocument();

            CustomXmlNamespaceManager customMgr = new CustomXmlNamespaceManager(document.NameTable);
            XmlParserContext context = new XmlParserContext(null, customMgr, null, XmlSpace.Default);
            XmlTextReader reader = new XmlTextReader(stream, XmlNodeType.Document, context);
            reader.XmlResolver = new CustomXmlUrlResolver();
            try
            {
                // The empty loop body just drives the reader to the end. A parse error throws out
                // of the loop and leaves the flags unset.
                do
                {
                }
                while (reader.Read());
                docGood = true;
                fragGood = true;
            }
            catch
            {
            }

            reader.Close();
            stream.Close();

            if (docGood)
            {
                return false;
            }

            // The same parser context is reused for the second pass. XmlNodeType.Element accepts
            // content with several top-level elements.
            stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            reader = new XmlTextReader(stream, XmlNodeType.Element, context);
            reader.XmlResolver = new CustomXmlUrlResolver();
            try
            {
                do
                {
                }
                while (reader.Read());
                docGood = false;
                fragGood = true;
            }
            catch
            {
            }

            reader.Close();
            stream.Close();

            if (fragGood)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Injects style & javascript data in the head element of the specified file
        /// </summary>
        /// <param name="filename">The file to tweak</param>
        private void InjectStylesAndScriptsIntoOutputHtml(string filename)
        {
            // Reads the whole page, finds where a style block and a script block belong, and
            // rewrites the file with them in place.
            TextReader reader = new StreamReader(filename);
            string htmlContent = reader.ReadToEnd();
            reader.Close();

            // The html pattern matches the first "html" in any letter case anywhere in the text,
            // with or without a leading "<". The head pattern requires the "<".
            Regex matchHtmlRegEx = new Regex("[Hh][Tt][Mm][Ll]");
            Regex matchHeadRegEx = new Regex("<[Hh][Ee][Aa][Dd]");

            Match matchHtmlTag = matchHtmlRegEx.Match(htmlContent);
            Match matchHeadTag = matchHeadRegEx.Match(htmlContent);

            int htmlInsertIndex = -1;
            int headInsertIndex = -1;
            bool autoClosedHead = false;

            if (matchHtmlTag.Success)
            {
                // Each insert position is the first '>' after its match, which is the end of that
                // opening tag.
                htmlInsertIndex = htmlContent.IndexOf('>', matchHtmlTag.Index);
            }
            if (matchHeadTag.Success)
            {
                headInsertIndex = htmlContent.IndexOf('>', matchHeadTag.Index);
                // A '/' just before the '>' marks a self-closed head such as "<head/>", which
                // cannot hold children.
                if (htmlContent[headInsertIndex - 1] == '/')
                {
                    autoClosedHead = true;
                }
            }

            StringBuilder stylesAndScripts = new StringBuilder();
            StringBuilder sb = new StringBuilder();
            if (headInsertIndex > 0)
            {
                // With an ordinary head, the blocks go straight after its opening tag.
                // "<html><head><title>" gains them between "<head>" and "<title>".
                if (!autoClosedHead)
                {
                    stylesAndScripts.Append(STYLE_START_TAG + CreateCssReader().ReadToEnd() + STYLE_END_TAG + "\n\r");
                    stylesAndScripts.Append(SCRIPT_START_TAG + CreateJSReader().ReadToEnd() + SCRIPT_END_TAG + "\n\r");

                    sb.Append(htmlContent.Substring(0, headInsertIndex + 1));
                    sb.Append(stylesAndScripts.ToString());
                    sb.Append(htmlContent.Substring(headInsertIndex + 1, htmlContent.Length - headInsertIndex - 1));
                }
                else
                {
                    // A self-closed head is replaced entirely. For "<html><head/><body>" the head
                    // match is at index 6 and its '>' at 12. The result is the text before index
                    // 6, then a new head holding the blocks, then everything from index 13:
                    // "<html><head>...</head><body>".
                    stylesAndScripts.Append(HEADER_START_TAG + "\n\r");
                    stylesAndScripts.Append(STYLE_START_TAG + CreateCssReader().ReadToEnd() + STYLE_END_TAG + "\n\r");
                    stylesAndScripts.Append(SCRIPT_START_TAG + CreateJSReader().ReadToEnd() + SCRIPT_END_TAG + "\n\r");
                    stylesAndScripts.Append(HEADER_END_TAG);

                    sb.Append(htmlContent.Substring(0, matchHeadTag.Index));
                    sb.Append(stylesAndScripts.ToString());
                    sb.Append(htmlContent.Substring(headInsertIndex + 1, htmlContent.Length - headInsertIndex - 1));
                }
            }
            else if (htmlInsertIndex > 0)
            {
                // Without a head, a new head is placed right after the first '>' that follows the
                // html match.
                stylesAndScripts.Append(HEADER_START_TAG + "\n\r");
                stylesAndScripts.Append(STYLE_START_TAG + CreateCssReader().ReadToEnd() + STYLE_END_TAG + "\n\r");
                stylesAndScripts.Append(SCRIPT_START_TAG + CreateJSReader().ReadToEnd() + SCRIPT_END_TAG + "\n\r");
                stylesAndScripts.Append(HEADER_END_TAG);

                sb.Append(htmlContent.Substring(0, htmlInsertIndex + 1));
                sb.Append(stylesAndScripts.ToString());
                sb.Append(htmlContent.Substring(htmlInsertIndex + 1, htmlContent.Length - htmlInsertIndex - 1));
            }
            else
            {
                // With neither marker found, the new head is prepended to the whole content.
                stylesAndScripts.Append(HEADER_START_TAG + "\n\r");
                stylesAndScripts.Append(STYLE_START_TAG + CreateCssReader().ReadToEnd() + STYLE_END_TAG + "\n\r");
                stylesAndScripts.Append(SCRIPT_START_TAG + CreateJSReader().ReadToEnd() + SCRIPT_END_TAG + "\n\r");
                stylesAndScripts.Append(HEADER_END_TAG);

                sb.Append(stylesAndScripts.ToString());
                sb.Append(htmlContent);
            }

            // The original file is deleted and rewritten with the assembled content.
            if (sb.ToString().Length > 0)
            {
                File.Delete(filename);
                TextWriter writer = new StreamWriter(filename);
                writer.Write(sb.ToString());
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Inject additional Javascript functions that we will need inside the processed XML that the user might not want to actually customize. 
        /// </summary>
        /// <returns>String containing the additional script code.</returns>
        private string GetAdditionalScriptFunctions()
        {
            // Builds two script functions from _spanMap. The first saves each span's inline
            // background colour into a garletor_OriginalBGColor attribute; the second writes that
            // attribute back into the style. With an empty map, each function body holds only the
            // variable declaration.
            string srcSB = "\n\rfunction garletor_RememberOriginalBGColors() {";
            string destSB = "\n\rfunction garletor_ClearToOriginalBGColors() {";

            srcSB += "var mySpan;\n\r";
            destSB += "var mySpan;\n\r";
            foreach (string spanName in _spanMap.Keys)
            {
                srcSB += string.Format("mySpan = document.getElementById('{0}');", spanName);
                srcSB +=
                    " if(mySpan.style.backgroundColor!=''){mySpan.setAttribute('garletor_OriginalBGColor', mySpan.style.backgroundColor);};";
                destSB += string.Format("mySpan = document.getElementById('{0}');\n\r", spanName);
                destSB += "if(mySpan){mySpan.style.backgroundColor = mySpan.getAttribute('garletor_OriginalBGColor');};\n\r";
            }

            srcSB += "}\n\r";
            destSB += "}\n\r";
            return srcSB.ToString() + destSB.ToString();
        }

        /// <summary>
        /// Builds a map of all the spans
        /// </summary>
        private void BuildSpanMap(string htmlContent)
        {
            // Cleared first so that ids from an earlier page do not remain.
            _spanMap.Clear();

            int idx;
            // Each occurrence of "garletor_span_" starts an id that ends at the next single quote.
            // For example, "id='garletor_span_4_2'" yields "garletor_span_4_2".
            Regex r = new Regex("garletor_span_");
            Match m = r.Match(htmlContent, 0);
            while (m.Success)
            {
                idx = m.Index;
                string anId = htmlContent.Substring(idx, htmlContent.IndexOf("'", idx) - idx);
                if (!_spanMap.ContainsKey(anId))
                {
                    _spanMap.Add(anId, anId);
                }
                // The next search starts one character past this match, so every occurrence is
                // visited once.
                m = r.Match(htmlContent, idx + 1);
            }
        }

        /// <summary>
        /// Opens the CSS to inject: the file at CssPath when it is set, otherwise the embedded
        /// stylesheet. The caller reads it to the end.
        /// </summary>
        private TextReader CreateCssReader()
        {
            TextReader reader;
            if (_CssPath == null)
            {
                reader = GetResourceTextReader("Garletor.FileTypeSupport.Native.Xml.Preview.XmlPreviewStylesheet.css");
            }
            else
            {
                reader = new StreamReader(_CssPath);
            }

            return reader;
        }

        /// <summary>
        /// Opens the script to inject: the file at JSPath when it is set, otherwise the embedded
        /// helper script.
        /// </summary>
        private TextReader CreateJSReader()
        {
            TextReader reader;
            if (_JSPath == null)
            {
                reader = GetResourceTextReader("Garletor.FileTypeSupport.Native.Xml.Preview.XmlPreviewHelper.js");
            }
            else
            {
                reader = new StreamReader(_JSPath);
            }

            return reader;
        }

        /// <summary>
        /// Opens a text reader over a resource embedded in the executing assembly, looked up by its
        /// manifest name.
        /// </summary>
        private static TextReader GetResourceTextReader(string assemblyPath)
        {
            return new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyPath));
        }

        /// <summary>
        /// Copies the embedded default XSLT to transformPath, creating or overwriting that file.
        /// </summary>
        private void WriteOutDefaultStyleSheet(string transformPath)
        {
            TextReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.FileTypeSupport.Native.Xml.Preview.DefaultSS.xsl"));
            string transformXslt = reader.ReadToEnd();
            reader.Close();

            TextWriter tw = new StreamWriter(transformPath);
            tw.Write(transformXslt);
            tw.Close();
        }

        /// <summary>
        /// Proposes an .htm name so the preview is a web page. "report.xml" becomes
        /// "report.xml.htm", while a name already ending in ".htm", in any letter case, leaves the
        /// proposed file info unchanged.
        /// </summary>
        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            if (!fileProperties.OriginalFilePath.EndsWith(".htm", StringComparison.InvariantCultureIgnoreCase))
            {
                proposedFileInfo.Filename = Path.GetFileName(fileProperties.OriginalFilePath) + ".htm";
            }
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
        }


        #endregion

        /// <summary>
        /// A substitute rexolver that tries to find a matching reference url
        /// every effort is made to try not to resolve multiple matches
        /// without a closer look first
        /// </summary>
        class GarletorTempManagerXmlUrlResolver : XmlUrlResolver
        {
            /// <summary>
            /// For a file base URI whose combined path does not exist, searches every folder below
            /// the base file's folder for files with the reference's name and resolves to the best
            /// one. In every other case, or when nothing is found, it resolves normally.
            /// </summary>
            public override Uri ResolveUri(Uri baseUri, string relativeUri)
            {
                if (baseUri != null && baseUri.IsFile)
                {
                    Uri amendedUri = new Uri(baseUri, relativeUri);
                    if (!File.Exists(amendedUri.LocalPath))
                    {
                        //base uri for a dependency file may differ from the amended uri, so search below the base folder
                        string fromFile = Path.GetFileName(relativeUri);
                        // Only the final name is searched for: a missing reference "css/site.css"
                        // looks for every "site.css" below the base folder.
                        string[] foundFiles = Directory.GetFiles(Path.GetDirectoryName(baseUri.LocalPath), fromFile,
                            SearchOption.AllDirectories);
                        if (foundFiles.Length > 0)
                        {
                            return PickBestMatchingUri(baseUri, relativeUri, foundFiles);
                        }
                    }
                }
                return base.ResolveUri(baseUri, relativeUri);
            }

            /// <summary>
            /// A single candidate resolves directly; several are narrowed by
            /// SearchBackwardForBestMatchingString. Resolving a full path against the base URI
            /// yields that path itself.
            /// </summary>
            private Uri PickBestMatchingUri(Uri baseUri, string relativeUri, string[] foundFiles)
            {
                if (foundFiles.Length == 0)
                {
                    throw new ArgumentException("Expected at least one item in the array", "foundFiles");
                }
                if (foundFiles.Length == 1)
                {
                    return base.ResolveUri(baseUri, foundFiles[0]);
                }
                return base.ResolveUri(baseUri, SearchBackwardForBestMatchingString(relativeUri, foundFiles));
            }

            /// <summary>
            /// Picks the one candidate whose end best agrees with the reference. Slashes are
            /// removed from both sides before comparing, and the first candidate is returned when
            /// no suffix singles one out.
            /// </summary>
            private static string SearchBackwardForBestMatchingString(string strToFind, IList<string> listToSearch)
            {
                // The idea behind this is that the folder that we are looking for will
                // be included in the specified uri.  We simplify things by only
                // worrying about folder names.  
                // For example, if we are looking for the files MyFile.htm and
                // MyImage.jpeg under a folder R/MyProj/C1/C2/C3, we strip off the
                // MyFile.htm and MyImage.jpeg.  Then we search all the candidates that
                // we found for R/MyProj/C1/C2.  We keep going until we can no longer
                // find any candidates or we find precisely one more than one candidate.

                if (listToSearch.Count < 2)
                {
                    throw new ArgumentException("Expected at least two items in the list to search", "listToSearch");
                }

                strToFind = GetStringWithoutSlashes(strToFind);

                // Suffixes of strToFind are tried with growing length, starting from the empty
                // suffix that every candidate matches. For "img/a.png" (stripped to "imga.png")
                // with candidates "C:\x\img\a.png" and "C:\x\old\a.png", every suffix up to
                // "a.png" matches both candidates. "ga.png" then matches only the first candidate,
                // which is returned.
                for (int i = strToFind.Length; i > 0; --i)
                {
                    List<string> matchingStrings = new List<string>();
                    foreach (string s in listToSearch)
                    {
                        string withoutSlashes = GetStringWithoutSlashes(s);
                        if (withoutSlashes.EndsWith(strToFind.Substring(i)))
                        {
                            matchingStrings.Add(s);
                        }
                    }
                    if (matchingStrings.Count == 1) return matchingStrings[0];
                }

                // just in case something went wrong.
                return listToSearch[0];
            }

            /// <summary>
            /// Removing both slash kinds lets forward-slash URI references compare with backslash
            /// file paths.
            /// </summary>
            private static string GetStringWithoutSlashes(string str)
            {
                return str.Replace(@"/", "").Replace(@"\", "");
            }
        }
    }
}
