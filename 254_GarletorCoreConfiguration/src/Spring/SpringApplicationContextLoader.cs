using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using log4net;
using Spring.Context;
using Spring.Context.Support;

namespace Garletor.Core.Configuration.Spring
{
    /// <summary>
    /// Utility class used to locate a spring XML application context file namespaced
    /// by the assembly name and ending with the phrase .spring.xml. The configuration
    /// locates on the folder structure for this file in three places..base directory,
    /// config file location and the assembly let, each taking the first Spring named
    /// folder as the context load location.
    /// </summary>
    internal class SpringApplicationContextLoader
    {
        /// <summary>
        /// The order of the values matches the order in which Load tries the locations.
        /// </summary>
        public enum LoadLocation
        {
            Base =0,
            Config=1,
            ExecutingAssembly=2
        }
        #region Private Data

        private readonly string _fileName;
        private readonly ILog _logger = LogManager.GetLogger(typeof(SpringApplicationContextLoader));

        private const string SPRING_FOLDER="Spring";
        #endregion

        #region Constructors

        /// <summary>
        /// Disable this constructor - in order to ensure this class 
        /// can only be used with an assembly name...
        /// </summary>
        private SpringApplicationContextLoader()
        {}

        /// <summary>
        /// Default contructor setting up with the assembly name associated 
        /// with the application context xml file.
        /// </summary>
        /// <param name="assemblyName"></param>
        public SpringApplicationContextLoader(string assemblyName)
        {
            if (assemblyName == null)
            {
                throw new ArgumentNullException("assemblyName");
            }
            // For an assembly named "My.Lib" the file looked for is "My.Lib.spring.xml".
            _fileName = assemblyName + ".spring.xml";
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Loads the spring application context for the assemblyname used on construction.
        /// </summary>
        /// <returns></returns>
        public IApplicationContext Load()
        {
            string configPath = null;
            // A configured Spring base path takes priority and is used as is, without checking
            // that the folder exists.
            if (GarletorCoreConfiguration.RuntimeSection != null && GarletorCoreConfiguration.RuntimeSection.SpringBase != null)
            {
                string springBasePath = GarletorCoreConfiguration.RuntimeSection.SpringBase.Path;
                if (!string.IsNullOrEmpty(springBasePath))
                {
                    configPath = springBasePath;
                }
            }
            if (configPath == null)
            {
                // evaluate base only...
                configPath = EvaluateLoadLocation(LoadLocation.Base);
            }
            if (configPath == null)
            {
                // evaluate config location...
                configPath = EvaluateLoadLocation(LoadLocation.Config);
            }
            if (configPath == null)
            {
                // otherwise use the current assembly load location...
                configPath = EvaluateLoadLocation(LoadLocation.ExecutingAssembly);
            }
            // None of the three locations contained a folder named Spring.
            if (configPath==null)
            {
                throw new InvalidOperationException("Could not resolve Spring load location.");
            }
            FileInfo springConfigFile = new FileInfo(Path.Combine(configPath, _fileName));
            // The first folder found is final; the other locations are not tried when the file is
            // missing from it.
            if (!springConfigFile.Exists)
            {
                throw new FileNotFoundException(string.Format(CultureInfo.CurrentCulture,
                                                              "Could not find spring configuration file '{0}'.",
                                                              springConfigFile.FullName));
            }
            // A new context is built each time; caching is done by the caller.
            return new XmlApplicationContext(new string[] { springConfigFile.FullName });
        }

        /// <summary>
        /// Evaluates the specified load location and then probes for exisitng Spring named folder.
        /// </summary>
        /// <returns></returns>
        public string EvaluateLoadLocation(LoadLocation loadLocation)
        {
            string baseDirectory = null;
            switch (loadLocation)
            {
                case LoadLocation.Base:
                    baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    break;
                case LoadLocation.Config:
                    baseDirectory = Path.GetDirectoryName(AppDomain.CurrentDomain.SetupInformation.
                                                              ConfigurationFile);
                    break;
                case LoadLocation.ExecutingAssembly:
                    Assembly current = Assembly.GetExecutingAssembly();
                    // For an assembly loaded from the global assembly cache, baseDirectory stays
                    // null and the probe finds nothing.
                    if (!current.GlobalAssemblyCache)
                    {
                        // don't resolve the GAC after all...
                        baseDirectory = Path.GetDirectoryName(current.Location);
                    }
                    break;
            }
            string result =  FindDirectoryMatchingPattern(baseDirectory, SPRING_FOLDER);
            if (!string.IsNullOrEmpty(result))
            {
                _logger.InfoFormat("Found spring directory at {0}...", result);
            }
            return result;
        }

        /// <summary>
        /// Returns the match found at the smallest depth; on equal depth the first one seen wins
        /// because the test is strictly less than.
        /// </summary>
        private string FindDirectoryMatchingPattern(string searchRoot, string pattern)
        {
            if (string.IsNullOrEmpty(searchRoot))
            {
                return null;
            }
            _logger.InfoFormat("Probing location {0} for directory matching {1}...", 
                               searchRoot, pattern);
            string result=null;
            IDictionary<string, int> resultDirs = new Dictionary<string, int>();
            FindDirectoriesMatchingPattern(searchRoot, ref resultDirs,0, pattern);
            int bestIndex = -1;
            foreach(string dirName in resultDirs.Keys)
            {
                if ((bestIndex==-1)||(resultDirs[dirName] < bestIndex))
                {
                    result = dirName;
                    bestIndex = resultDirs[dirName];
                }
            }
            return result;
        }

        /// <summary>
        /// Depth-first walk over all subdirectories; index is the depth below the search root,
        /// starting at 0 for direct children.
        /// </summary>
        private void FindDirectoriesMatchingPattern(string searchRoot, ref IDictionary<string, int> resultDirs, int index, string pattern)
        {
            try
            {
                foreach (string dir in Directory.GetDirectories(searchRoot))
                {
                    // The match requires a path separator before the name.
                    if (dir.EndsWith(Path.DirectorySeparatorChar + pattern, StringComparison.CurrentCultureIgnoreCase))
                    {
                        resultDirs.Add(dir, index);
                    }
                    // Recurses even below a match, so deeper Spring folders are also collected,
                    // though a shallower one is preferred.
                    FindDirectoriesMatchingPattern(dir, ref resultDirs, index + 1, pattern);
                }
            }
            catch (AccessViolationException ave)
            {
                // An unreadable directory is logged and skipped, and the search continues with its
                // siblings.
                _logger.Error("SpringContextLoader:FindDirectoriesMatchingPattern",ave);
            }
            catch (UnauthorizedAccessException uae)
            {
                _logger.Error("SpringContextLoader:FindDirectoriesMatchingPattern",uae);
            }
        }
        #endregion
    }
}
