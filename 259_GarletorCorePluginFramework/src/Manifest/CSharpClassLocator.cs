using System.IO;
using System.Text.RegularExpressions;

namespace Garletor.Core.PluginFramework.Manifest
{
    /// <summary>
    /// Provides functionality for locating the position of a C# class within the source files of a project
    /// </summary>
    internal class CSharpClassLocator
    {
        /// <summary>
        /// Find the location of a class within the source tree
        /// </summary>
        /// <param name="className">the name of the class</param>
        /// <param name="sourceFilesDirectory">the directory containing the source files</param>
        /// <returns>a <see cref="CSharpClassLocation"/> containing the information if the class is found; otherwise null.  Note that the
        /// this method will only return the location of the first occurrence of a class with a specific name (i.e. if another
        /// class is also defined with the same name then the class returned is undefined)</returns>
        public CSharpClassLocation FindClass(string className, string sourceFilesDirectory)
        {
            // A null directory means no sources to search, so the class simply counts as not
            // found.
            if (sourceFilesDirectory == null)
            {
                return null;
            }
            // Only the top directory is searched. Files in subfolders are never scanned. The first
            // file in GetFiles order that matches wins.
            var sourceFiles = Directory.GetFiles(sourceFilesDirectory, "*.cs");
            foreach (var file in sourceFiles)
            {
                var location = FindClassInFile(className, file);
                if (location != null)
                {
                    return location;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the location information for a specific class
        /// </summary>
        /// <param name="className">the name of the class for which to retrieve the location information</param>
        /// <param name="sourceFile">the C# source code file in which to look for the class declaration</param>
        /// <returns>the class location information of the specified class from the specified file;
        /// or null if the class is not defined in the specified file </returns>
        private CSharpClassLocation FindClassInFile(string className, string sourceFile)
        {
            // The text read here is not used by the search below, which reopens the file and scans
            // it line by line.
            string sourceCode = ReadCode(sourceFile);

            // The class name goes into the pattern unescaped and must end at a word boundary, so
            // "class  Foo" also matches in comments and strings. The first match per
            // file is returned.
            const string classDeclPattern = @"class +({0})\b";
            var classDeclRegex = new Regex(string.Format(classDeclPattern, className));

            using (StreamReader reader = File.OpenText(sourceFile))
            {
                // Lines are 1-based for the build log. A declaration split across lines is not
                // found, because each line is matched on its own.
                int lineNumber = 1;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var match = classDeclRegex.Match(line);
                    if (match.Success)
                    {
                        return new CSharpClassLocation
                                           {
                                               FilePath = sourceFile,
                                               LineNumber = lineNumber,
                                               EndLineNumber = lineNumber,
                                               ColumnNumber = match.Index + 1,
                                               EndColumnNumber = match.Index + match.Length
                                           };
                    }
                    lineNumber++;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the code in the specified source code file
        /// </summary>
        /// <param name="sourceFile">the source code file to read</param>
        /// <returns>the source code contained in the specified source code file</returns>
        private string ReadCode(string sourceFile)
        {
            using (StreamReader reader = File.OpenText(sourceFile))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
