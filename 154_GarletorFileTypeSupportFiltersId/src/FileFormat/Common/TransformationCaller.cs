/*
 * Maps a rule name and rule type to one XPathProcessor reader, writer or builder and runs it on a
 * file. Transform sends GENERATOR rules to RunWriter and every other type to RunParser. Both rely
 * on TransformWithoutXsl, which returns false when no processor matches, and both turn that into
 * NotImplementedException. RunWriter renames the file to a .bak copy, lets the writer read that
 * copy and write the original path, and restores the copy if anything fails. TransformString runs
 * the same route on a temporary file so callers can pass and receive XML text.
 */
using Garletor.FileTypeSupport.Filters.Idml.Factories;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    using System;
    using System.Globalization;

    using Garletor.FileTypeSupport.Filters.Idml.Common;
    using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
    using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Export;
    using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor;
    using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Generator;
    using Garletor.FileTypeSupport.Framework;
    using Garletor.FileTypeSupport.Framework.IntegrationApi;

    /// <summary>
    /// Class TransformationCaller.
    /// </summary>
    public static class TransformationCaller
    {

        /// <summary>
        /// Transforms the specified filter factory.
        /// </summary>
        /// <param name="factory">The filter factory.</param>
        /// <param name="ruleName">Name of the rule.</param>
        /// <param name="ruleType">Type of the rule.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="dataProcessor">dataprocessing object.</param>
        public static void Transform(IFilterFactory factory, string ruleName, RuleFileType ruleType, string filePath, CDataProcessor dataProcessor)
        {
            // EXTRACTOR, GENERATOR_BUILDER and any other value all go to RunParser; a type that
            // TransformWithoutXsl does not handle then ends in NotImplementedException.
            switch (ruleType)
            {
                case RuleFileType.GENERATOR:
                    RunWriter(factory, ruleName, ruleType, filePath, dataProcessor);
                    break;
                default:
                    RunParser(factory, ruleName, ruleType, filePath, dataProcessor);
                    break;
            }
        }

        /// <summary>
        /// The XML is written to a temporary file and transformed through Transform, and the file's
        /// text after the run is returned. For a writer rule this is the generated output, because
        /// RunWriter writes back to the same path. The text is read inside the using block, while
        /// the temporary path is still held. A writer rule also creates a sibling ".bak" file
        /// during the run.
        /// </summary>
        public static string TransformString(IFilterFactory factory, string ruleName, RuleFileType ruleType, string xml, CDataProcessor dataProcessor)
        {
            using (var temp = new TempFileManager())
            {
                System.IO.File.WriteAllText(temp.FilePath, xml);
                Transform(factory, ruleName, ruleType, temp.FilePath, dataProcessor);

                return System.IO.File.ReadAllText(temp.FilePath);
            }
        }

        /// <summary>
        /// Runs the parser.
        /// </summary>
        /// <param name="factory">The filter factory.</param>
        /// <param name="ruleName">Name of the rule.</param>
        /// <param name="ruleType">Type of the rule.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="dataProcessor">dataprocessing object.</param>
        /// <exception cref="System.NotImplementedException">Thrown when no parser exist</exception>
        private static void RunParser(IFilterFactory factory, string ruleName, RuleFileType ruleType, string filePath, CDataProcessor dataProcessor)
        {
            // Parsers get only the input path. Extractor and builder processors call RunParser
            // with the input alone, so the null output file is never used here.
            if (!TransformWithoutXsl(ruleName, ruleType, dataProcessor, filePath, null))
                throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Cannot start parser for {0} {1}", ruleName, ruleType));

        }

        /// <summary>
        /// Runs the writer.
        /// </summary>
        /// <param name="factory">The filter factory.</param>
        /// <param name="ruleName">Name of the rule.</param>
        /// <param name="ruleType">Type of the rule.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="dataProcessor">dataprocessing object.</param>
        /// <exception cref="System.NotImplementedException">Thrown when no writer xml exist </exception>
        private static void RunWriter(IFilterFactory factory, string ruleName, RuleFileType ruleType, string filePath, CDataProcessor dataProcessor)
        {
            // Captured before the rename, so it is read from the original file; it is applied to
            // the rewritten file only after the writer succeeds.
            var fileDateInfo = new FileDateInfo(filePath);
            // Example: "story.xml" becomes "story.xml.bak", which the writer reads while writing a
            // fresh "story.xml". File.Move throws if the .bak path already exists, before any
            // writer runs.
            var newOne = filePath + ".bak";
            System.IO.File.Move(filePath, newOne);

            // If no writer matches or the writer throws, any partial output is removed and the
            // .bak is moved back to the original path before the exception leaves the method.
            try
            {
                if (!TransformWithoutXsl(ruleName, ruleType, dataProcessor, newOne, filePath))
                    throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Cannot start writer for {0} {1}", ruleName, ruleType));
            }
            catch
            {
                if (System.IO.File.Exists(filePath))
                    System.IO.File.Delete(filePath);
                System.IO.File.Move(newOne, filePath);
                throw;
            }

            // The backup is deleted only after the writer returned true, so the original input
            // survives until the output exists.
            System.IO.File.Delete(newOne);
            fileDateInfo.ApplyToFile(filePath);
        }

        /// <summary>
        /// Transforms the without XSL.
        /// </summary>
        /// <param name="ruleName">Name of the rule.</param>
        /// <param name="ruleType">Type of the rule.</param>
        /// <param name="dataProcessor">The data processor.</param>
        /// <param name="inputFile">The input file.</param>
        /// <param name="outputFile">The output file.</param>
        private static bool TransformWithoutXsl(string ruleName, RuleFileType ruleType, CDataProcessor dataProcessor, string inputFile, string outputFile)
        {
            // Declared once so each branch can fill it in. The null check after each inner switch
            // then either runs the processor or falls through to return false.
            XPathProcessor classMachine = null;
            switch (ruleType)
            {
                case RuleFileType.EXTRACTOR:
                    // Names are matched as exact, case-sensitive strings. The extractor and
                    // generator names for one part can differ, for example "styles" here but
                    // "CStyle" for the writer.
                    switch (ruleName)
                    {
                        case "designmap":
                            classMachine = new ReadDocument(dataProcessor);
                            break;

                        case "preferences":
                            classMachine = new ReadPreferences(dataProcessor);
                            break;

                        case "styles":
                            classMachine = new ReadStyles(dataProcessor);
                            break;

                        case "graphics":
                            classMachine = new ReadGraphics(dataProcessor);
                            break;

                        case "CSpread":
                            classMachine = new ReadSpread(dataProcessor);
                            break;

                        case "CStory":
                            classMachine = new ReadStory(dataProcessor);
                            break;

                        case "CMasterSpread":
                            classMachine = new ReadMasterSpread(dataProcessor);
                            break;

                        case "FileInfo":
                            classMachine = new ReadFileInfo(dataProcessor);
                            break;

                        default:
                            break;
                    }

                    // true is returned only after RunParser completes. An exception it throws
                    // propagates to the caller instead of producing false.
                    if (classMachine != null)
                    {
                        classMachine.RunParser(inputFile);
                        return true;
                    }

                    break;
                case RuleFileType.GENERATOR:

                    // Only six names have writers. "designmap", "graphics" and "CMasterSpread"
                    // have readers only, so a GENERATOR rule with one of those names makes
                    // RunWriter throw and restore the .bak.
                    switch (ruleName)
                    {
                        case "CStory":
                            classMachine = new WriteStory(dataProcessor);
                            break;

                        case "CDocument":
                            classMachine = new WriteDocument(dataProcessor);
                            break;

                        case "CStyle":
                            classMachine = new WriteStyles(dataProcessor);
                            break;

                        case "FileInfo":
                            classMachine = new WriteFileInfo(dataProcessor);
                            break;

                        case "preferences":
                            classMachine = new WritePreferences(dataProcessor);
                            break;

                        case "CSpread":
                            classMachine = new WriteSpread(dataProcessor);
                            break;

                        default:
                            break;
                    }

                    if (classMachine != null)
                    {
                        // The input is the .bak path and the output is the original path, as set
                        // up by RunWriter.
                        classMachine.RunWriter(inputFile, outputFile);
                        return true;
                    }

                    break;

                // Builder rules reach this branch through RunParser, because Transform only sends
                // GENERATOR to RunWriter. Their processors run on the input path alone, and
                // outputFile is null.
                case RuleFileType.GENERATOR_BUILDER:
                    switch (ruleName)
                    {
                        case "CDocument":
                            classMachine = new BuildDocument(dataProcessor);
                            break;

                        case "CStory":
                            classMachine = new BuildTargetStory(dataProcessor);
                            break;

                        default:
                            break;
                    }

                    if (classMachine != null)
                    {
                        classMachine.RunParser(inputFile);
                        return true;
                    }

                    break;
            }

            // Reached for a rule type with no branch, or for a name that has no processor under
            // its type.
            return false;
        }
    }
}
