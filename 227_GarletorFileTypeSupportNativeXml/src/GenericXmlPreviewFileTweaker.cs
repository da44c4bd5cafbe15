/*
 * Turns the native output file into an HTML preview by running it through an XSLT stylesheet.
 * Tweak picks the stylesheet: the configured base transform, copied into the output folder by file
 * name, or an embedded default written there as Default.xsl. It then unpacks the stored stylesheet
 * and its dependency files from the preview settings into that folder. Next it transforms with
 * Transform (default stylesheet, fragment-aware) or Transform2 (configured stylesheet, with a
 * resolver that searches subfolders). It replaces the output file with the result and only then
 * calls the base tweak. Preview settings must be loaded first through InitializeSettings or the
 * property; otherwise Tweak does nothing.
 */
using ISettingsAware = Garletor.FileTypeSupport.Framework.IntegrationApi.ISettingsAware;
using ISettingsBundle = Garletor.Core.Settings.ISettingsBundle;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Policy;
using System.Xml;
using System.Xml.Xsl;

namespace Garletor.FileTypeSupport.Native.Xml
{
	/// <summary>
    /// Post-tweaks the output file of the native content processor.
    /// </summary>
	public class GenericXmlPreviewFileTweaker : AbstractFilePostTweaker, INativeOutputSettingsAware, ISettingsAware
	{
	    #region Fields
		/// <summary>
		/// Filled by InitializeSettings or the PreviewSettings setter; while it is null, Tweak
		/// returns at once and the output file is left untouched.
		/// </summary>
		private PreviewSettings _LoadedPreviewSettings;
		/// <summary>
		/// Holds the working directory saved by Transform and Transform2 before they switch to the
		/// stylesheet folder, so both the success path and the catch block can restore it.
		/// </summary>
		private string _OriginalDirectory;

	    #endregion
		#region Locals
        /// <summary>
        /// Defines the <see cref="PreviewSettings"/>.
        /// </summary>
        public PreviewSettings PreviewSettings
        {
            get { return _LoadedPreviewSettings; }
            set { _LoadedPreviewSettings = value; }
        }

	    #endregion
        /// <summary>
        /// Loads the preview settings (the style sheet and its files) of the file type's configuration.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // A new object is built on each call, so settings from an earlier configuration are
            // replaced rather than merged.
            _LoadedPreviewSettings = new PreviewSettings();
            _LoadedPreviewSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

		#region Methods
        /// <summary>
        /// Performs the tweaking after all the dependencies have been written out.
        /// </summary>
        /// <param name="outputFileProperties">The object that holds the properties of editable objects.</param>
        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
			// Decides later which transform runs: true sends the default stylesheet through
			// Transform, false sends the configured one through Transform2.
			bool usingDefaultSS = false;

            if (_LoadedPreviewSettings == null)
            {
                // nothing to tweak
                return;
            }
           
			FileStringConverter fileStringConverter = new FileStringConverter();
            string outputFolder = Path.GetDirectoryName(outputFileProperties.OutputFilePath);
            string baseTransformFullPath = String.Empty;
            if (!string.IsNullOrEmpty(_LoadedPreviewSettings.DependencyFileManager.BaseTransformFileName))
            {
                // Only the file name of the configured transform is kept, so it always lands
                // directly in the output folder; for example "C:\styles\view.xsl" with output
                // "D:\out\a.xml" gives "D:\out\view.xsl".
                baseTransformFullPath = Path.Combine(outputFolder, Path.GetFileName(_LoadedPreviewSettings.DependencyFileManager.BaseTransformFileName));
            }
			else
			{
				baseTransformFullPath = Path.Combine(outputFolder, "Default.xsl");
				WriteOutDefaultStyleSheet(baseTransformFullPath);
				usingDefaultSS = true;
			}

			// deserialize and write out base transform file
		    DeserializeFileInfo baseTransformFileInfo;
            // When a stored base transform exists, its unpacked file replaces whatever sits at the
            // chosen path, including a default stylesheet written just above; File.Move will not
            // overwrite, hence the delete first.
            if (_LoadedPreviewSettings.DependencyFileManager.BaseTransform != null)
            {
                baseTransformFileInfo = fileStringConverter.DeserializeFile(_LoadedPreviewSettings.DependencyFileManager.BaseTransform.File);
                if (baseTransformFileInfo.IsFileCreated)
                {
                    if (File.Exists(baseTransformFullPath))
                    {
                        File.Delete(baseTransformFullPath);
                    }
                    File.Move(baseTransformFileInfo.FullPath, baseTransformFullPath);
                }
            }
		   
			string dependencyFileFullPath;
            string outputDirToMove;
            DeserializeFileInfo dependencyFileInfo;
            // deserialize and write out dependency files
            foreach (DependencyFile dependencyFile in _LoadedPreviewSettings.DependencyFileManager.DependencyFiles)
            {
                // RelativePath plus the bare file name, rooted in the output folder; for example
                // RelativePath "img" and Filename "x\logo.png" give "<outputFolder>\img\logo.png".
                dependencyFileFullPath =
                    Path.Combine(dependencyFile.RelativePath, Path.GetFileName(dependencyFile.Filename));
                dependencyFileFullPath = Path.Combine(outputFolder, dependencyFileFullPath);
                outputDirToMove = Path.GetDirectoryName(dependencyFileFullPath);
                // Subfolders must exist before File.Move can place the file; the call does nothing
                // when the folder is already there.
                Directory.CreateDirectory(outputDirToMove);

                dependencyFileInfo = fileStringConverter.DeserializeFile(dependencyFile.File);
                // Entries whose content was not written out are skipped, so any file already at
                // that path stays in place.
                if (dependencyFileInfo.IsFileCreated)
                {
                    if (File.Exists(dependencyFileFullPath))
                    {
                        File.Delete(dependencyFileFullPath);
                    }
                    File.Move(dependencyFileInfo.FullPath, dependencyFileFullPath);
                }
            }


            // transform using build settings
            {
            // now transform so the output file is in original form with transforms applied
            string newFile;
			if (usingDefaultSS)
			{
				newFile = Transform(outputFileProperties.OutputFilePath, baseTransformFullPath);
			}
			else
			{
				newFile = Transform2(outputFileProperties.OutputFilePath, baseTransformFullPath);
			}

                // The temporary result sits in the stylesheet folder, which is the output folder,
                // so this delete-then-move swaps the original for the HTML without leaving the
                // folder.
                File.Delete(outputFileProperties.OutputFilePath);
                File.Move(newFile, outputFileProperties.OutputFilePath);

                // The base tweak runs last, so it sees the finished HTML file rather than the
                // native output.
                base.Tweak(outputFileProperties);
            }
        }

		#region Private Methods
		/// <summary>
		/// Transforms the previewed source document to its preview HTML form.
		/// </summary>
		/// <param name="xmlFilePath">Source document.</param>
		/// <param name="transformFilePath">Stylesheet.</param>
		/// <returns>Path to the new HTML file.</returns>
		protected string Transform(string xmlFilePath, string transformFilePath)
		{
			// output temp file, we're gonna copy it on top of the original
			string outputFilePath = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
			// Random names are drawn until one is not already taken in the stylesheet folder.
			while (File.Exists(outputFilePath))
			{
				outputFilePath = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
			}

			// remember the working dir
			_OriginalDirectory = Directory.GetCurrentDirectory();

			try
			{
				XslCompiledTransform transform = new XslCompiledTransform();

				FileStream transFile = new FileStream(transformFilePath, FileMode.Open, FileAccess.Read);
				XmlTextReader xmlTransFile = new XmlTextReader(transFile);
				// DTDs are allowed in the stylesheet so that stylesheets which declare one can
				// still load.
				xmlTransFile.ProhibitDtd = false;
				XsltSettings xsltSettings = new XsltSettings();
				xsltSettings.EnableDocumentFunction = true; // needed so we can pass .xml file names into document()

				// change current directory so relative references work
				Directory.SetCurrentDirectory(Path.GetDirectoryName(transformFilePath));

				// With the standard resolver, xsl:include and xsl:import references resolve
				// relative to the stylesheet, helped by the directory change above.
				XmlResolver resolver = new XmlUrlResolver();

                transform.Load(xmlTransFile, xsltSettings, resolver);

				XmlDocument doc = new XmlDocument();
				XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
				Stream xmlFile = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read);
                XmlTextReader xmlReader = null;

                // A fragment, such as several top-level elements with no single root, must be read
                // with Element conformance; a normal document is read as Document.
                if (IsFragment(xmlFilePath))
                {
                    CustomXmlNamespaceManager xnmgr = new CustomXmlNamespaceManager(doc.NameTable);
                    XmlParserContext context = new XmlParserContext(null, xnmgr, null, XmlSpace.Default);
                    xmlReader = new XmlTextReader(xmlFile, XmlNodeType.Element, context);
                }
                else
                {
                    CustomXmlNamespaceManager xnmgr = new CustomXmlNamespaceManager(doc.NameTable);
                    XmlParserContext context = new XmlParserContext(null, xnmgr, null, XmlSpace.Default);
                    xmlReader = new XmlTextReader(xmlFile, XmlNodeType.Document, context);
                }
				
				// DTDs in the source are parsed, but with no resolver, external DTDs and entities
				// are not fetched.
				xmlReader.ProhibitDtd = false;
				xmlReader.XmlResolver = null;

				CustomProcessingXmlReader customReader = new CustomProcessingXmlReader(xmlReader, nsmgr);

				TextWriter writer = new StreamWriter(outputFilePath);
				// No XSLT arguments are passed; document() calls can load files because
				// EnableDocumentFunction is set above.
				transform.Transform(customReader, null, writer);

				// important to close these before we delete the original file in the caller
				xmlReader.Close();
                customReader.Close();
				writer.Close();

				xmlTransFile.Close();
				transFile.Close();

				// Runs only after the writer is closed, because it reopens the same file to read
				// and rewrite it.
				ReplaceEntityPlaceholders(outputFilePath);
				
				// put its ol dirty back in place again
				Directory.SetCurrentDirectory(_OriginalDirectory);
			}
			catch (Exception e)
			{
				// The directory is restored before rethrowing; the original error is kept as the
				// inner exception of a generic transform exception.
				Directory.SetCurrentDirectory(_OriginalDirectory);
				throw new Exception(Resources.GenericXmlPreviewFileTweaker_TransformException, e);
			}

			return outputFilePath;
		}

		/// <summary>
		/// Transforms the previewed source document to its preview HTML form.
		/// </summary>
		/// <param name="xmlFilePath">Source document.</param>
		/// <param name="transformFilePath">Stylesheet.</param>
		/// <returns>Path to the new HTML file.</returns>
		private string Transform2(string xmlFilePath, string transformFilePath)
		{
			// output temp file, we're gonna copy it on top of the original
			string outputFilePath = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
			while (File.Exists(outputFilePath))
			{
				outputFilePath = Path.Combine(Path.GetDirectoryName(transformFilePath), Path.GetRandomFileName());
			}

			// remember the working dir
			_OriginalDirectory = Directory.GetCurrentDirectory();

			try
			{
				XslCompiledTransform transform = new XslCompiledTransform();

				FileStream transFile = new FileStream(transformFilePath, FileMode.Open, FileAccess.Read);
				XmlTextReader xmlTransFile = new XmlTextReader(transFile);
				xmlTransFile.ProhibitDtd = false;
				XsltSettings xsltSettings = new XsltSettings();
				xsltSettings.EnableDocumentFunction = true; // needed so we can pass .xml file names into document()

				// change current directory so relative references work
				Directory.SetCurrentDirectory(Path.GetDirectoryName(transformFilePath));

				// The nested resolver is used while the stylesheet loads, so an include that is
				// missing at its stated relative path can still be found elsewhere under the
				// stylesheet folder.
				XmlResolver resolver = new GarletorTempManagerXmlUrlResolver();

                transform.Load(xmlTransFile, xsltSettings, resolver);

                // The secure resolver wraps the same kind of resolver and limits document()
                // lookups during the transform by this assembly's evidence.
                Evidence assemblyEvidence = this.GetType().Assembly.Evidence;
                XmlSecureResolver sresolver = new XmlSecureResolver(new GarletorTempManagerXmlUrlResolver(), assemblyEvidence);

                XmlReaderSettings readerSets = new XmlReaderSettings();
                readerSets.ProhibitDtd = false;
                readerSets.XmlResolver = null;
                // Auto conformance accepts either a full document or a fragment, so this path
                // needs no IsFragment check.
                readerSets.ConformanceLevel = ConformanceLevel.Auto;
                XmlReader reader = XmlReader.Create(xmlFilePath, readerSets);

				TextWriter writer = new StreamWriter(outputFilePath);
				// Output goes through an XmlWriter, and no entity placeholder step follows, unlike
				// in Transform.
				System.Xml.XmlWriter xmlwriter = System.Xml.XmlWriter.Create(writer);
                transform.Transform(reader, null, xmlwriter, sresolver);

				// important to close these before we delete the original file in the caller
				xmlTransFile.Close();
				transFile.Close();
				reader.Close();
				xmlwriter.Close();
				writer.Close();
				
				// put its ol dirty back in place again
				Directory.SetCurrentDirectory(_OriginalDirectory);
			}
			catch (Exception e)
			{
				Directory.SetCurrentDirectory(_OriginalDirectory);
				throw new Exception(Resources.GenericXmlPreviewFileTweaker_TransformException, e);
			}

			return outputFilePath;
		}


        /// <summary>
        /// Reads the whole file, turns placeholders back into entity references and rewrites the
        /// file in place; for example "[[SDLENTITYREF[nbsp]]]" becomes "&amp;nbsp;". Every "]]]"
        /// becomes ";" wherever it appears, even without the prefix.
        /// </summary>
        private void ReplaceEntityPlaceholders(string fileName)
        {
            TextReader reader = new StreamReader(fileName);
            string xml = reader.ReadToEnd();
            reader.Close();

            xml = xml.Replace("[[SDLENTITYREF[", "&");
            xml = xml.Replace("]]]", ";");

            TextWriter writer = new StreamWriter(fileName);
            writer.Write(xml);
            writer.Flush();
            writer.Close();
        }


        /// <summary>
        /// Determine if a particular source file is a fragment in addition to just being well-formed XML
        /// </summary>
        /// <param name="fileName">The file in question</param>
        /// <returns>True if the given file is a true XML fragment, false otherwise.</returns>
        private bool IsFragment(string fileName)
        {
            // good1 records that the file parsed as a whole document and good2 that it parsed as a
            // fragment; a parse error leaves both unchanged because the catch blocks swallow it.
            bool good1 = false;
            bool good2 = false;

            // ensure the XML is wellformed as a document-type
            Stream xmlSourceFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            XmlDocument doc = new XmlDocument();
            CustomXmlNamespaceManager xnmgr = new CustomXmlNamespaceManager(doc.NameTable);
            XmlParserContext context = new XmlParserContext(null, xnmgr, null, XmlSpace.Default);
            XmlTextReader reader = new XmlTextReader(xmlSourceFile, XmlNodeType.Document, context);
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                }
                good1 = true;
                good2 = true;
            }
            catch
            {
            }

            reader.Close();
            xmlSourceFile.Close();

            // A file that is already a well-formed document is not a fragment, so the second pass
            // is skipped.
            if (good1)
            {
                return false;
            }

            // ensure the XML is wellformed as a fragment-type
            xmlSourceFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            // The second pass reuses the same parser context and namespace manager; for example
            // "<a/><b/>" fails the first pass because of its two roots, passes here, and yields
            // true. A file that fails both passes yields false.
            reader = new XmlTextReader(xmlSourceFile, XmlNodeType.Element, context);
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                }
                good1 = false;
                good2 = true;
            }
            catch
            {
            }

            reader.Close();
            xmlSourceFile.Close();

            if (good2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes out the default HTML-grabbing stylesheet that came with the filter.
        /// </summary>
        /// <param name="transformPath">The path where the default stylesheet is to be written out.</param>
        private void WriteOutDefaultStyleSheet(string transformPath)
        {
            // Copies the embedded default stylesheet text to the given path and overwrites any
            // existing file there.
            TextReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.FileTypeSupport.Native.Xml.Preview.DefaultSS.xsl"));
            string xml = reader.ReadToEnd();
            reader.Close();

            TextWriter writer = new StreamWriter(transformPath);
            writer.Write(xml);
            writer.Close();
        }
	    #endregion

	    #endregion

	    #region GarletorTempManagerXmlUrlResolver
        
        /// <summary>
        /// Works like the standard URL resolver, but when a relative reference from a file base
        /// points to a file that does not exist, it searches the whole folder tree under the base
        /// file's folder for that file name.
        /// </summary>
        private class GarletorTempManagerXmlUrlResolver : XmlUrlResolver
        {
            public override Uri ResolveUri(Uri baseUri, string relativeUri)
            {
                if (baseUri != null && baseUri.IsFile)
                {
                    Uri resolvedUri = new Uri(baseUri, relativeUri);
                    if (!File.Exists(resolvedUri.LocalPath))
                    {
                        string name = Path.GetFileName(relativeUri);
                        // The file name alone is searched, so a reference like "common/x.xsl"
                        // matches every "x.xsl" below the base folder.
                        string[] foundFiles = Directory.GetFiles(Path.GetDirectoryName(baseUri.LocalPath), name, SearchOption.AllDirectories);
                        if (foundFiles.Length > 0)
                        {
                            return PickBestMatchingUri(baseUri, relativeUri, foundFiles);
                        }
                    }
                }
                // Non-file bases, existing targets and searches that find nothing all fall back to
                // normal resolution.
                return base.ResolveUri(baseUri, relativeUri);
            }

            private Uri PickBestMatchingUri(Uri baseUri, string relativeUri, string[] foundFiles)
            {
                if (foundFiles.Length == 0)
                {
                    throw new ArgumentException("Expected at least one item in the array", "foundFiles");
                }
                else if (foundFiles.Length == 1)
                {
                    // A single hit is used directly; several hits are narrowed by comparing path
                    // endings.
                    return base.ResolveUri(baseUri, foundFiles[0]);
                }

                return base.ResolveUri(baseUri, SearchBackwardForBestMatchingString(relativeUri, foundFiles));
            }

            /// <summary>
            /// Strips slashes from all strings, then tries ever longer endings of the reference,
            /// from empty up to all but its first character, and returns the first candidate that
            /// alone ends with one; for example "ab/x.xsl" becomes "abx.xsl", and between
            /// "...\a\b\x.xsl" and "...\c\x.xsl" the ending "bx.xsl" picks the first. If no ending
            /// is unique, the first candidate in the list wins.
            /// </summary>
            private static string SearchBackwardForBestMatchingString(string strToFind, IList<string> listToSearch)
            {
                if (listToSearch.Count < 2)
                {
                    throw new ArgumentException("Expected at least two items in the list to search", "listToSearch");
                }

                strToFind = GetStringWithoutSlashes(strToFind);
                for (int width = strToFind.Length; width > 0; width--)
                {
                    List<string> matches = new List<string>();
                    foreach (string potentialMatch in listToSearch)
                    {
                        string strippedPotentialMatch = GetStringWithoutSlashes(potentialMatch);
                        if (strippedPotentialMatch.EndsWith(strToFind.Substring(width)))
                        {
                            matches.Add(potentialMatch);
                        }
                    }
                    if (matches.Count == 1)
                    {
                        return matches[0];
                    }
                }

                return listToSearch[0];
            }

            private static string GetStringWithoutSlashes(string str)
            {
                // Removing both separator kinds lets "/" in a URI and "\" in a Windows path
                // compare as equal.
                return str.Replace("/", "").Replace(@"\", "");
            }
        }
	    #endregion

        #region INativeOutputSettingsAware Members

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            // The preview name is the original file name plus ".htm" unless the path already ends
            // in ".htm" in any case; for example "data.xml" becomes "data.xml.htm" and "page.html"
            // becomes "page.html.htm".
            if (!fileProperties.OriginalFilePath.EndsWith(".htm", StringComparison.InvariantCultureIgnoreCase))
            {
                proposedFileInfo.Filename = Path.GetFileName(fileProperties.OriginalFilePath) + ".htm";
            }
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
        }

        #endregion
	}
}
