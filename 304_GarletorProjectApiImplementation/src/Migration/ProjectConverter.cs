/*
 * Migrates older-format projects, project folders and project templates to the newer format. Each
 * public entry point checks its paths, copies the source to a new location and then rewrites the
 * copied XML through Convert2009Sp3To2011. The copied source is either a whole folder, only the
 * files that belong to one project, or a single template file. That conversion checks the root
 * name and Version, reads the embedded settings bundle, migrates file type definitions and HTML
 * settings into it, writes it back and patches the default task sequence. The Conversion property
 * supplies the format-specific steps and must be assigned before any entry point runs. A failure
 * during copy or conversion deletes what was created and rethrows; only after success are file
 * types and, on request, the old project zipped into numbered archives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using log4net;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Helpers;
using Encoding = System.Text.Encoding;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// The class is static so it can also host the Empty extension method on DirectoryInfo. All of
    /// its state lives in static fields that every call shares.
    /// </summary>
    public static class ProjectConverter
    {
        //--------------------------------------------------
        // Constants
        private const string SettingsBundlesElementName = "SettingsBundles";
        /// <summary>
        /// Name used both for the outer bundle under SettingsBundles and for the inner bundle
        /// nested inside it. GetOuterSettingsBundle looks up both levels by this one name.
        /// </summary>
        private const string SettingsBundleElementName = "SettingsBundle";
        /// <summary>
        /// Base name of the file types archive. GetArchiveFilePath adds .zip, or _1.zip, _2.zip and
        /// so on when that name is already taken.
        /// </summary>
        private const string FileTypesArchiveFileNamePrefix = "GarletorFileTypes";
        private const string FileTypesFolderName = "File Types";
        /// <summary>
        /// Suffix of the folder that holds one project's files beside its project file in the
        /// shared-folder layout: a project named Job uses Job.ProjectFiles.
        /// </summary>
        private const string ProjectFilesFolderExtension = ".ProjectFiles";

        //--------------------------------------------------
        // Variables
        private static List<TempFileManager> _tempFiles = new List<TempFileManager>();
        /// <summary>
        /// Problems that do not stop the migration, such as a missing file types folder or
        /// unreadable settings, are logged here rather than thrown.
        /// </summary>
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger("ProjectApi.ProjectConverter");

        /// <summary>
        /// The conversion of the 2009 settings and file types, which the program hands in at start.
        /// </summary>
        public static IProjectConversion Conversion { get; set; }

        //--------------------------------------------------
        // Public Methods
        public static void ConvertProject2009Sp3To2011(string sp3ProjectFilePath, string newProjectLocation, bool archiveOldProject)
        {

            // Copies the whole folder that contains the project file into newProjectLocation and
            // converts the copy there. The source is left untouched unless archiveOldProject is
            // set. Because the destination must be missing or empty, every copied path is new, so
            // File.Copy never meets an existing target.
            if (string.IsNullOrEmpty(sp3ProjectFilePath))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidSp3ProjectFilePath);
            }

            if (!File.Exists(sp3ProjectFilePath))
            {
                throw new ProjectApiException(string.Format(StringResources.ProjectConverter_Sp3ProjectFileDoesNotExist, sp3ProjectFilePath));
            }

            string sp3ProjectFolder = Path.GetDirectoryName(sp3ProjectFilePath);
            string sp3ProjectFileName = Path.GetFileName(sp3ProjectFilePath);
            string sp3ProjectName = Path.GetFileNameWithoutExtension(sp3ProjectFilePath);

            // GetDirectoryName returns null for a root path, which would leave no folder to copy,
            // so that case is rejected here along with empty names.
            if (string.IsNullOrEmpty(sp3ProjectFolder) || string.IsNullOrEmpty(sp3ProjectFileName) || string.IsNullOrEmpty(sp3ProjectName))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_UnableToLocateSp3ProjectOrFolder);
            }

            if (string.IsNullOrEmpty(newProjectLocation))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidNewProjectFolder);
            }

            if (Directory.Exists(newProjectLocation))
            {
                // if the new project folder already exists then it should be empty
                string[] directories = Directory.GetDirectories(newProjectLocation);
                string[] files = Directory.GetFiles(newProjectLocation);
                if (directories.Length > 0 || files.Length > 0)
                {
                    throw new ProjectApiException(StringResources.ProjectConverter_NewProjectFolderContainsFilesOrFolders);
                }
            }
            else
            {
                // create new project folder if it does not exist
                Directory.CreateDirectory(newProjectLocation);
            }

            // Final check that the destination folder is present before anything is copied into
            // it.
            if (!Directory.Exists(newProjectLocation))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_UnableToCreateNewProjectFolder);
            }

            // build path to sp3 project file new location
            string newProjectFilePath = Path.Combine(newProjectLocation, sp3ProjectFileName);

            try
            {
                // The conversion runs on the copy at newProjectFilePath, so a failure never alters
                // the source project.
                CopyFolder(sp3ProjectFolder, newProjectLocation);
                Convert2009Sp3To2011(newProjectFilePath);

                // now archive the File Types folder ...
                string fileTypesFolder = Path.Combine(newProjectLocation, FileTypesFolderName);
                // File Types is looked for at the top of the copied folder. When it is absent,
                // nothing is archived and the conversion still counts as successful.
                if (Directory.Exists(fileTypesFolder))
                {
                    ArchiveFileTypes(fileTypesFolder, FileTypesArchiveFileNamePrefix);
                }
            }
            catch
            {
                // remove any files that were created
                if (Directory.Exists(newProjectLocation))
                {
                    // Rollback removes the whole destination folder. This includes the case where
                    // the folder already existed, empty, before the call.
                    DirectoryInfo folder = new DirectoryInfo(newProjectLocation);
                    folder.Empty();
                    Directory.Delete(newProjectLocation);
                }
                // The original exception is rethrown after cleanup, so callers see the real cause
                // and not a cleanup error.
                throw;
            }

            if (archiveOldProject)
            {
                // Runs only after a successful conversion. The source folder is zipped, emptied,
                // and the zip is put back inside it, so the archive is the only thing left there.
                ArchiveFolder(sp3ProjectFolder, sp3ProjectName, 0);
            }
        }

        /// <summary>
        /// Converts a project that may share its folder with other content. Only the project file,
        /// its same-named .sdlxliff and the files under its .ProjectFiles folder are copied.
        /// newProjectLocation may therefore already hold other projects, but not this one.
        /// </summary>
        public static void ConvertInPlaceProject2009Sp3To2011(string sp3ProjectFilePath, string newProjectLocation, bool archiveOldProject)
        {
            if (string.IsNullOrEmpty(sp3ProjectFilePath))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidSp3ProjectFilePath);
            }

            if (!File.Exists(sp3ProjectFilePath))
            {
                throw new ProjectApiException(string.Format(StringResources.ProjectConverter_Sp3ProjectFileDoesNotExist, sp3ProjectFilePath));
            }

            string sp3ProjectFolder = Path.GetDirectoryName(sp3ProjectFilePath);
            string sp3ProjectFileName = Path.GetFileName(sp3ProjectFilePath);
            string sp3ProjectName = Path.GetFileNameWithoutExtension(sp3ProjectFilePath);

            if (string.IsNullOrEmpty(sp3ProjectFolder) || string.IsNullOrEmpty(sp3ProjectFileName) || string.IsNullOrEmpty(sp3ProjectName))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_UnableToLocateSp3ProjectOrFolder);
            }

            if (string.IsNullOrEmpty(newProjectLocation))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidNewProjectFolder);
            }

            // The list is built before the destination is touched. The .sdlxliff path is listed
            // without an existence check, so it must exist or the copy below throws and the catch
            // block rolls back.
            string[] sp3ProjectFiles = GetInPlaceProjectFiles(sp3ProjectFilePath, sp3ProjectFolder);

            string newProjectFilePath = Path.Combine(newProjectLocation, sp3ProjectFileName);
            string newProjectDataFilePath = Path.Combine(newProjectLocation, sp3ProjectName + ".sdlxliff");
            string newProjectFilesFolder = Path.Combine(newProjectLocation, sp3ProjectName + ProjectFilesFolderExtension);

            if (Directory.Exists(newProjectLocation))
            {
                // if the new project folder already exists then it should not contain this project
                if (File.Exists(newProjectFilePath) || File.Exists(newProjectDataFilePath) || Directory.Exists(newProjectFilesFolder))
                {
                    throw new ProjectApiException(StringResources.ProjectConverter_NewProjectFolderAlreadyContainsThisProject);
                }
            }
            else
            {
                // create new project folder if it does not exist
                Directory.CreateDirectory(newProjectLocation);
            }

            if (!Directory.Exists(newProjectLocation))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_UnableToCreateNewProjectFolder);
            }

            // Derived from the file list, so only folders that directly contain at least one
            // listed file will be created.
            string[] foldersToCopy = GetProjectSubFolders(sp3ProjectFiles, sp3ProjectFolder);

            try
            {
                // Creates the folders first, then copies each listed file to the same relative
                // path under the destination.
                CopyProject(sp3ProjectFolder, newProjectLocation, foldersToCopy, sp3ProjectFiles);
                Convert2009Sp3To2011(newProjectFilePath);

                // now archive the File Types folder ...
                if (Directory.Exists(newProjectFilesFolder))
                {
                    // In this layout File Types sits inside the .ProjectFiles folder rather than
                    // beside the project file.
                    ArchiveFileTypes(Path.Combine(newProjectFilesFolder, FileTypesFolderName), FileTypesArchiveFileNamePrefix);
                }
            }
            catch
            {
                // remove any files that were created
                foreach (string file in sp3ProjectFiles)
                {
                    // Maps each source path to its destination by the same string replacement
                    // CopyProject used, so exactly the copied files are found and deleted.
                    string newFile = file.Replace(sp3ProjectFolder, newProjectLocation);
                    if (File.Exists(newFile))
                    {
                        File.Delete(newFile);
                    }
                }

                // Folders are deleted recursively, because a parent may be listed before its
                // subfolders. The .ProjectFiles folder is removed last, since a folder that holds
                // only subfolders is not in the list.
                foreach (string folder in foldersToCopy)
                {
                    string newFolder = folder.Replace(sp3ProjectFolder, newProjectLocation);
                    if (Directory.Exists(newFolder))
                    {
                        Directory.Delete(newFolder, true);
                    }
                }

                if (Directory.Exists(newProjectFilesFolder))
                {
                    Directory.Delete(newProjectFilesFolder, true);
                }

                throw;
            }

            // now archive the old project files ...
            if (archiveOldProject)
            {
                // Zips the old project's files into the source folder as Name.zip or a numbered
                // variant, then deletes the originals. Code page 0 is passed here instead of the
                // UTF-8 default of the three-argument overload.
                ArchiveFiles(sp3ProjectFolder, sp3ProjectFiles, sp3ProjectName, 0);

                string oldProjectFilesFolder = Path.Combine(sp3ProjectFolder, sp3ProjectName + ProjectFilesFolderExtension);
                if (Directory.Exists(oldProjectFilesFolder))
                {
                    // ArchiveFiles has already deleted the files, so Empty only clears the
                    // leftover empty subfolders before the folder itself is removed.
                    DirectoryInfo folder = new DirectoryInfo(oldProjectFilesFolder);
                    folder.Empty();
                    Directory.Delete(oldProjectFilesFolder);
                }
            }
        }

        /// <summary>
        /// A template is a single file, so only that file is copied and converted. The target file
        /// must not exist yet, but the target folder may hold anything.
        /// </summary>
        public static void ConvertProjectTemplate2009Sp3To2011(string sp3ProjectTemplateFilePath, string newProjectTemplateLocation)
        {
            if (string.IsNullOrEmpty(sp3ProjectTemplateFilePath))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidSp3ProjectTemplateFilePath);
            }

            if (!File.Exists(sp3ProjectTemplateFilePath))
            {
                throw new ProjectApiException(string.Format(StringResources.ProjectConverter_Sp3ProjectTemplateFileDoesNotExist, sp3ProjectTemplateFilePath));
            }


            string sp3ProjectTemplateFileName = Path.GetFileName(sp3ProjectTemplateFilePath);
            string sp3ProjectTemplateName = Path.GetFileNameWithoutExtension(sp3ProjectTemplateFilePath);

            if (string.IsNullOrEmpty(sp3ProjectTemplateFileName) || string.IsNullOrEmpty(sp3ProjectTemplateName))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_UnableToLocateSp3ProjectOrFolder);
            }

            string newProjectTemplatePath = Path.Combine(newProjectTemplateLocation, sp3ProjectTemplateFileName);

            if (File.Exists(newProjectTemplatePath))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_TemplateAlreadyExistsInNewLocation);
            }

            if (string.IsNullOrEmpty(newProjectTemplateLocation))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidNewProjectTemplateFolder);
            }

            if (!Directory.Exists(newProjectTemplateLocation))
            {
                Directory.CreateDirectory(newProjectTemplateLocation);
            }

            if (!Directory.Exists(newProjectTemplateLocation))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_UnableToCreateNewProjectTemplateFolder);
            }

            try
            {
                File.Copy(sp3ProjectTemplateFilePath, newProjectTemplatePath);
                // A template has no File Types folder beside it, so the conversion takes the file
                // type definitions embedded in the template XML instead.
                Convert2009Sp3To2011(newProjectTemplatePath);
            }
            catch
            {
                // Only the copied file is removed; a folder created above is left in place.
                if (File.Exists(newProjectTemplatePath))
                {
                    File.Delete(newProjectTemplatePath);
                }
                throw;
            }
        }

        /// <summary>
        /// Collects the parent folders of the listed files, leaving out the project root. A folder
        /// is skipped only when it repeats the one added just before it, so the result depends on
        /// the files of one folder being next to each other in the list. Example: root\a, root\x\b,
        /// root\x\c and root\x\y\d give root\x and root\x\y.
        /// </summary>
        private static string[] GetProjectSubFolders(string[] projectFiles, string projectFolder)
        {
            List<string> folders = new List<string>();

            string previousFolder = "";
            foreach (string projectFile in projectFiles)
            {
                string folder = Path.GetDirectoryName(projectFile);
                // Compares only with the last added folder; root-level files never change
                // previousFolder.
                if (folder == previousFolder)
                {
                    continue;
                }

                // skip the root project folder ...
                if (folder == projectFolder)
                {
                    continue;
                }

                // since files are listed folder by folder, we don't need the same folder more than once ...
                folders.Add(folder);
                previousFolder = folder;
            }

            return folders.ToArray();
        }

        /// <summary>
        /// Returns the project file, the data file named after it with .sdlxliff, and every file at
        /// any depth under the matching .ProjectFiles folder. For a project Job in folder P, that
        /// is P\Job's project file, P\Job.sdlxliff and everything below P\Job.ProjectFiles.
        /// </summary>
        private static string[] GetInPlaceProjectFiles(string projectFilePath, string projectFolder)
        {
            List<string> sp3ProjectFiles = new List<string>();

            // add the project package root files ...
            sp3ProjectFiles.Add(projectFilePath);
            sp3ProjectFiles.Add(Path.Combine(projectFolder, Path.GetFileNameWithoutExtension(projectFilePath) + ".sdlxliff"));

            // add the files from the project package files folder ...
            string projectFilesFolder = Path.Combine(projectFolder, Path.GetFileNameWithoutExtension(projectFilePath) + ProjectFilesFolderExtension);
            if (Directory.Exists(projectFilesFolder))
            {
                sp3ProjectFiles.AddRange(Directory.GetFiles(projectFilesFolder, "*.*", SearchOption.AllDirectories));
            }

            return sp3ProjectFiles.ToArray();
        }

        /// <summary>
        /// Zips the top-level .sdlfiletype files and FilterFramework2Configuration.xml into a
        /// numbered GarletorFileTypes archive inside the folder, then deletes those files.
        /// </summary>
        private static void ArchiveFileTypes(string fileTypesFolder, string archiveFileNamePrefix)
        {
            // Only files directly in the folder are taken; subfolders and their contents are left
            // alone.
            List<string> fileTypes = new List<string>(Directory.GetFiles(fileTypesFolder, "*.sdlfiletype", SearchOption.TopDirectoryOnly));

            string globalFileTypesConfigFilePath = Path.Combine(fileTypesFolder, "FilterFramework2Configuration.xml");
            if (File.Exists(globalFileTypesConfigFilePath))
            {
                fileTypes.Add(globalFileTypesConfigFilePath);
            }

            // fail silently if there are no file types to archive ...
            if (fileTypes.Count == 0)
            {
                return;
            }

            // The three-argument overload passes the UTF-8 code page, then deletes the archived
            // files.
            ArchiveFiles(fileTypesFolder, fileTypes.ToArray(), archiveFileNamePrefix);
        }

        /// <summary>
        /// Folders are created before files because File.Copy does not create missing parent
        /// folders. File.Copy is called without overwrite, so an existing target throws, and the
        /// caller turns that into a rollback.
        /// </summary>
        private static void CopyProject(string sourceFolder, string destinationFolder, IEnumerable<string> foldersToCopy, IEnumerable<string> filesToCopy)
        {
            // create any folders that are needed first
            string newFolder;
            foreach (string folder in foldersToCopy)
            {
                // String Replace swaps every occurrence of sourceFolder in the path, not only the
                // leading one.
                newFolder = folder.Replace(sourceFolder, destinationFolder);
                if (!Directory.Exists(newFolder))
                {
                    Directory.CreateDirectory(newFolder);
                }
            }

            // now copy the files ...
            foreach (string file in filesToCopy)
            {
                File.Copy(file, file.Replace(sourceFolder, destinationFolder));
            }
        }

        /// <summary>
        /// Zips to a temp file first because the archive ends up inside the very folder that is
        /// zipped and then emptied. Writing it there directly would put the archive inside itself,
        /// and Empty would then delete it.
        /// </summary>
        private static void ArchiveFolder(string archiveFolder, string archiveName, int zipCodepage)
        {
            // first zip to a temp file ...
            TempFileManager tempArchive = GetTempArchiveFile();
            ZipUtil.ZipFolder(tempArchive.FilePath, archiveFolder, zipCodepage);

            // delete the project folder files and folders ...
            DirectoryInfo projectFolder = new DirectoryInfo(archiveFolder);
            projectFolder.Empty();

            // move the temp file to the archived project file path ...
            string archiveFilePath = GetArchiveFilePath(archiveFolder, archiveName);
            File.Move(tempArchive.FilePath, archiveFilePath);
        }

        /// <summary>
        /// Passes the UTF-8 code page as zipCodepage.
        /// </summary>
        private static void ArchiveFiles(string archiveFolder, string[] filesToArchive, string archiveName)
        {
            ArchiveFiles(archiveFolder, filesToArchive, archiveName, Encoding.UTF8.CodePage);
        }

        /// <summary>
        /// Uses the same temp-file-then-move order as ArchiveFolder. The archive lands in
        /// archiveFolder, which also holds the files being zipped, and its numbered name is chosen
        /// only after the originals are gone.
        /// </summary>
        private static void ArchiveFiles(string archiveFolder, string[] filesToArchive, string archiveName, int zipCodepage)
        {
            // first zip to a temp file ...
            TempFileManager tempFile = GetTempArchiveFile();
            ZipUtil.ZipFiles(tempFile.FilePath, archiveFolder, filesToArchive, zipCodepage);

            // delete the files we just archived ...
            foreach (string file in filesToArchive)
            {
                // Originals are deleted only after ZipFiles has returned, so a zip that throws
                // leaves them in place.
                File.Delete(file);
            }

            // move the temp file to the archived project file path ...
            string archiveFilePath = GetArchiveFilePath(archiveFolder, archiveName);
            File.Move(tempFile.FilePath, archiveFilePath);
        }

        /// <summary>
        /// Deletes any file already at the temp path, so the zip is written to a path that holds
        /// nothing.
        /// </summary>
        private static TempFileManager GetTempArchiveFile()
        {
            TempFileManager tempFile = new TempFileManager();
            if (File.Exists(tempFile.FilePath))
            {
                File.Delete(tempFile.FilePath);
            }

            return tempFile;
        }

        /// <summary>
        /// Tries Name.zip, then Name_1.zip up to Name_999.zip, and returns the first one that does
        /// not exist; there are 1000 candidates in all.
        /// </summary>
        private static string GetArchiveFilePath(string projectFolder, string projectName)
        {
            // try getting a numbered name, we may have several archives of the same project ...
            for (int i = 0; i < 1000; i++)
            {
                string archiveFilePath;
                if (i == 0)
                {
                    archiveFilePath = Path.Combine(projectFolder, projectName + ".zip");
                }
                else
                {
                    archiveFilePath = Path.Combine(projectFolder, string.Format("{0}_{1}.zip", projectName, i));
                }

                // we need a file name that does not exist yet ...
                if (!File.Exists(archiveFilePath))
                {
                    return archiveFilePath;
                }
            }

            // in the highly unlikely event we need to do this ...
            throw new ProjectApiException(StringResources.ProjectConverter_UnableToGenerateArchiveFileName);
        }

        /// <summary>
        /// Deletes the directory's files, then its subfolders recursively, but keeps the directory
        /// itself. An exception from any single Delete stops the rest of the clearing.
        /// </summary>
        public static void Empty(this DirectoryInfo directory)
        {
            foreach (FileInfo file in directory.GetFiles()) file.Delete();
            foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);
        }

        /// <summary>
        /// Recreates the whole subfolder tree under destinationFolder, then copies every file into
        /// it. It is called only after the destination was found empty or newly created.
        /// </summary>
        private static void CopyFolder(string sourceFolder, string destinationFolder)
        {
            foreach (string dirPath in Directory.GetDirectories(sourceFolder, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dirPath.Replace(sourceFolder, destinationFolder));
            }

            foreach (string newPath in Directory.GetFiles(sourceFolder, "*.*", SearchOption.AllDirectories))
            {
                File.Copy(newPath, newPath.Replace(sourceFolder, destinationFolder));
            }
        }   

        /// <summary>
        /// Loads the file, migrates it, stamps the new version and saves it back to the same path.
        /// The version is stamped even when the settings step has returned early after logging.
        /// </summary>
        private static void Convert2009Sp3To2011(string projectFilePath)
        {
            XDocument document = XDocument.Load(projectFilePath);
            Convert2009Sp3To2011(document, projectFilePath);
            UpdateVersionNumber(document);
            document.Save(projectFilePath);
        }

        /// <summary>
        /// Public so that a document already in memory can be migrated. It changes the document but
        /// neither saves it nor updates Version; the private path-based overload above does both.
        /// </summary>
        public static void Convert2009Sp3To2011(XDocument document, string projectFilePath)
        {
            if (document.Root == null)
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidProjectFileXml);
            }

            string projectType = document.Root.Name.LocalName;
            if (projectType != "Project" && projectType != "ProjectTemplate" && projectType != "PackageProject")
            {
                throw new ProjectApiException(StringResources.ProjectConverter_InvalidProjectFileXml);
            }

            // get the current xml project version number
            XAttribute versionAttribute = document.Root.Attribute("Version");
            if (versionAttribute == null)
            {
                throw new ProjectApiException(StringResources.ProjectConverter_UnableToDetermineProjectFileVersion);
            }

            // check to see if this xml file is a later version than this DLL supports
            Version docVersion = new Version(versionAttribute.Value);
            if (docVersion >= GetCurrentVersion(projectType))
            {
                throw new ProjectApiException(StringResources.ProjectConverter_LaterVersionNotSupported);
            }

            // Ensures the SettingsBundles / SettingsBundle / SettingsBundle nesting exists,
            // creating any missing level.
            XElement outerSettingsBundle = GetOuterSettingsBundle(document);
            ISettingsBundle settingsBundle;
            try
            {
                // get the existing settings
                using (XmlReader reader = outerSettingsBundle.FirstNode.CreateReader())
                {
                    // Reads from the first child node of the outer bundle, which
                    // GetOuterSettingsBundle fills with the inner bundle when it has to create
                    // one.
                    settingsBundle = SettingsUtil.DeserializeSettingsBundle(reader, null);
                }
            }
            catch (Exception ex)
            {
                _log.Error("Failed to deserialize settings bundle.", ex);
                // The failure is logged and the method returns without throwing. No rollback
                // happens, and file types, settings and the task sequence stay unmigrated.
                return;
            }

            // The migration changes settingsBundle in place; the bundle is written back to the
            // document below.
            Convert2009Sp3To2011(document, settingsBundle, projectFilePath);

            // make sure we insert the settings at the right place
            try
            {
                XDocument settingsDocument = new XDocument();
                using (XmlWriter writer = settingsDocument.CreateWriter())
                {
                    SettingsUtil.SerializeSettingsBundle(writer, settingsBundle);
                }

                // Replaces all children of the outer bundle with the serialized bundle, so the
                // result sits where it was read from.
                outerSettingsBundle.ReplaceNodes(settingsDocument.Root);
            }
            catch (Exception ex)
            {
                _log.Error("Failed to serialize settings bundle and replace in project file.", ex);
                return;
            }

            // Reached only when the settings were written back successfully.
            ConvertDefaultTaskSequence(document);
        }

        /// <summary>
        /// Inserts a PerfectMatch sub-task directly after the Split sub-task of a Prepare initial
        /// task. The walk remembers Split, forgets it on any other entry except Analysis, and stops
        /// at Analysis. Examples: X, Split, Analysis inserts after Split; Split, X, Analysis
        /// inserts nothing; Analysis before any Split inserts nothing; a Split that is the last
        /// entry keeps its mark and gets the insert.
        /// </summary>
        private static void ConvertDefaultTaskSequence(XDocument document)
        {
            if (document.Root == null)
            {
                return;
            }

            XElement initialTaskElement = document.Root.Element("InitialTaskTemplate");
            if (initialTaskElement == null)
            {
                return;
            }

            // the default task sequence is the one that begins with the Prepare task
            XAttribute initialTaskTaskTemplateIdAttribute = initialTaskElement.Attribute("Id");
            // Only the two Prepare template ids qualify; any other initial task, or a missing Id,
            // leaves the document unchanged.
            if (initialTaskTaskTemplateIdAttribute == null || 
                (initialTaskTaskTemplateIdAttribute.Value != "Garletor.ProjectApi.AutomaticTask.Prepare.NoProjectTM" &&
                 initialTaskTaskTemplateIdAttribute.Value != "Garletor.ProjectApi.AutomaticTask.Prepare"))
            {
                return;
            }

            XElement subTasksElement = initialTaskElement.Element("SubTaskTemplates");
            if (subTasksElement == null)
            {
                return;
            }

            // what we need to do is to find the split element and insert the Automatic perfect match element after it,
            // as long as it is followed by the analysis task.
            XElement splitSubTaskTemplateElement = null;
            foreach (XElement subTaskElement in subTasksElement.Elements("SubTaskTemplate"))
            {
                XAttribute taskTemplateIdElement = subTaskElement.Attribute("TaskTemplateId");
                if (taskTemplateIdElement == null || string.IsNullOrEmpty(taskTemplateIdElement.Value))
                {
                    // Entries without a TaskTemplateId are passed over without clearing a
                    // remembered Split.
                    continue;
                }

                if (taskTemplateIdElement.Value == "Garletor.ProjectApi.AutomaticTasks.Split")
                {
                    splitSubTaskTemplateElement = subTaskElement;
                    continue;
                }
                
                if (taskTemplateIdElement.Value == "Garletor.ProjectApi.AutomaticTasks.Analysis")
                {
                    break;
                }

                splitSubTaskTemplateElement = null;
            }

            if (splitSubTaskTemplateElement == null)
            {
                return;
            }

            splitSubTaskTemplateElement.AddAfterSelf(new XElement("SubTaskTemplate", 
                new XAttribute("TaskTemplateId", "Garletor.ProjectApi.AutomaticTasks.PerfectMatch")));
        }

        /// <summary>
        /// All three accepted root names map to 4.0.0.0. Any other name gives Version(), which is
        /// 0.0.
        /// </summary>
        private static Version GetCurrentVersion(string projectFileType)
        {
            Version currentVersion = new Version();

            if (!string.IsNullOrEmpty(projectFileType))
            {
                switch (projectFileType)
                {
                    case "ProjectTemplate":
                        return new Version("4.0.0.0");
                    case "Project":
                    case "PackageProject":
                        return new Version("4.0.0.0");
                }
            }

            return currentVersion;
        }

        /// <summary>
        /// Returns null only for a missing document or root. A newly created outer bundle gets a
        /// fresh Guid, and the same Guid is written to the root's SettingsBundleGuid attribute so
        /// that the two match.
        /// </summary>
        private static XElement GetOuterSettingsBundle(XDocument document)
        {
            if (document == null || document.Root == null)
            {
                return null;
            }

            XElement settingsBundlesNode = document.Root.Element(SettingsBundlesElementName);
            if (settingsBundlesNode == null)
            {
                settingsBundlesNode = new XElement(SettingsBundlesElementName);
                // AddFirst makes the new SettingsBundles element the root's first child.
                document.Root.AddFirst(settingsBundlesNode);
            }

            XElement outerSettingsBundleNode = settingsBundlesNode.Element(SettingsBundleElementName);

            // add these if they don't exist
            if (outerSettingsBundleNode == null)
            {
                Guid guid = Guid.NewGuid();
                outerSettingsBundleNode = new XElement(SettingsBundleElementName);
                outerSettingsBundleNode.SetAttributeValue("Guid", guid);
                settingsBundlesNode.AddFirst(outerSettingsBundleNode);
                document.Root.SetAttributeValue("SettingsBundleGuid", guid);
            }

            XElement innerSettingsBundleNode = outerSettingsBundleNode.Element(SettingsBundleElementName);
            if (innerSettingsBundleNode == null)
            {
                innerSettingsBundleNode = new XElement(SettingsBundleElementName);
                outerSettingsBundleNode.AddFirst(innerSettingsBundleNode);
            }

            return outerSettingsBundleNode;
        }

        /// <summary>
        /// Order matters here: project file types are migrated into the bundle first, then HTML
        /// settings, then the remaining conversion. Conversion is used without a null check here
        /// and in the helpers, so it must be assigned beforehand.
        /// </summary>
        private static void Convert2009Sp3To2011(XDocument document, ISettingsBundle settingsBundle, string projectFilePath)
        {
            string fileTypesFolder = GetFileTypesFolder(document, projectFilePath);

            MigrateCustomGarletorFileTypes(settingsBundle, fileTypesFolder);
            MigrateHtmlSettings(settingsBundle, fileTypesFolder);

            Conversion.Convert2009Sp3To2011(settingsBundle);
        }

        /// <summary>
        /// A missing folder or a missing HTML.sdlfiletype is logged and skipped, leaving the HTML
        /// settings as they were.
        /// </summary>
        private static void MigrateHtmlSettings(ISettingsBundle settingsBundle, string fileTypesFolder)
        {
            if (string.IsNullOrEmpty(fileTypesFolder) || !Directory.Exists(fileTypesFolder))
            {
                _log.Error("Unable to locate project 'File Types' folder for HTML settings conversion.");
                return;
            }

            string htmlFileType = Path.Combine(fileTypesFolder, "HTML.sdlfiletype");
            if (!File.Exists(htmlFileType))
            {
                _log.Error(string.Format("Unable to locate HTML file type file [{0}]", htmlFileType));
                return;
            }

            Conversion.ConvertHtml2009Sp3To2011(settingsBundle, htmlFileType);
        }

        /// <summary>
        /// Logs and skips when the folder or its configuration list is missing. An empty list also
        /// skips, so no file type configuration is written to the bundle.
        /// </summary>
        private static void MigrateCustomGarletorFileTypes(ISettingsBundle settingsBundle, string fileTypesFolder)
        {
            if (string.IsNullOrEmpty(fileTypesFolder) || !Directory.Exists(fileTypesFolder))
            {
                _log.Error("Unable to locate project 'File Types' folder.");
                return;
            }

            List<string> projectFileTypes = GetProjectFileTypes(fileTypesFolder);
            if (projectFileTypes == null || projectFileTypes.Count == 0)
            {
                _log.Error("No project file types located.");
                return;
            }

            ConvertCustomGarletorFileTypes(settingsBundle, projectFileTypes, fileTypesFolder);
        }

        /// <summary>
        /// Returns project folder\File Types even when that folder does not exist, except for
        /// templates, whose embedded definitions are extracted to a temp folder. Returns null when
        /// the project file is missing.
        /// </summary>
        private static string GetFileTypesFolder(XDocument document, string projectFilePath)
        {
            if (string.IsNullOrEmpty(projectFilePath) || !File.Exists(projectFilePath))
            {
                _log.Error(string.Format("Invalid project file path [{0}]", projectFilePath));
                return null;
            }

            string projectFolder = Path.GetDirectoryName(projectFilePath);
            if (string.IsNullOrEmpty(projectFolder))
            {
                _log.Error(string.Format("Empty project folder [{0}]", projectFolder));
                return null;
            }

            string fileTypesFolder = Path.Combine(projectFolder, FileTypesFolderName);
            // The root name is compared ignoring case here, unlike the exact match in
            // Convert2009Sp3To2011.
            if (!Directory.Exists(fileTypesFolder) && document.Root != null && !string.IsNullOrEmpty(document.Root.Name.LocalName) &&
                document.Root.Name.LocalName.Equals("ProjectTemplate", StringComparison.OrdinalIgnoreCase))
            {
                // if the project file is a template, it won't have a 'File Types' folder, in this case
                // we have to try to locate the file type files in the project file itself ...
                fileTypesFolder = ExtractFileTypesFromTemplate(document);
            }

            return fileTypesFolder;
        }

        /// <summary>
        /// Writes the template's embedded configuration and each FilterDefinition to temp files in
        /// one folder and returns that folder. The rest of the migration then reads it like a File
        /// Types folder. Returns null when any required element or file name is missing, even if
        /// some files were already written.
        /// </summary>
        private static string ExtractFileTypesFromTemplate(XDocument document)
        {
            if (document.Root == null)
            {
                return null;
            }

            XElement fileFilterConfigurationElement = document.Root.Element("FilterConfiguration");
            if (fileFilterConfigurationElement == null)
            {
                return null;
            }

            XElement filterManagerConfigFileContentElement = fileFilterConfigurationElement.Element("FilterManagerConfigFileContent");
            if (filterManagerConfigFileContentElement == null)
            {
                return null;
            }

            // write all the file type files to temp files, we don't need them in this session, we need them in the next
            // when migrating to the new file type format
            TempFileManager tempFileTypeManagerConfigFile = GetManagedTempFile("FilterFramework2Configuration.xml");
            // The configuration is written before FilterDefinitions is checked, so it can exist on
            // disk even when null is returned.
            File.WriteAllText(tempFileTypeManagerConfigFile.FilePath, filterManagerConfigFileContentElement.Value);

            XElement fileFilterDefinitionsElement = fileFilterConfigurationElement.Element("FilterDefinitions");
            if (fileFilterDefinitionsElement == null)
            {
                return null;
            }

            // The folder of the configuration temp file becomes the folder for all definitions,
            // which are written next to it.
            string tempProjectFolder = Path.GetDirectoryName(tempFileTypeManagerConfigFile.FilePath);
            if (string.IsNullOrEmpty(tempProjectFolder))
            {
                return null;
            }

            foreach (XElement filterDefinition in fileFilterDefinitionsElement.Elements("FilterDefinition"))
            {
                XAttribute filterDefinitionFileNameElement = filterDefinition.Attribute("FilterDefinitionFileName");
                if (filterDefinitionFileNameElement == null || string.IsNullOrEmpty(filterDefinitionFileNameElement.Value))
                {
                    return null;
                }

                // The name comes from the template XML, so the combined path is checked to resolve
                // inside the temp folder before anything is written.
                string fileName = Path.Combine(tempProjectFolder, filterDefinitionFileNameElement.Value);
                if (!IsPathInsideFolder(tempProjectFolder, fileName))
                {
                    _log.Error(string.Format("File type file name is outside the file types folder [{0}]", filterDefinitionFileNameElement.Value));
                    return null;
                }

                // Passes the full path, unlike the bare file name used for the configuration file
                // above.
                TempFileManager tempFileTypeFile = GetManagedTempFile(fileName);
                File.WriteAllText(tempFileTypeFile.FilePath, filterDefinition.Value);
            }

            return tempProjectFolder;
        }

        /// <summary>
        /// Compares fully resolved paths, ignoring case. The trailing separator stops a sibling
        /// with the same prefix from matching: for folder C:\T, C:\T\a.xml is inside, while
        /// C:\T2\a.xml and C:\T\..\a.xml are not.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            string fullFolder = Path.GetFullPath(folder);
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                fullFolder += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each temp file made here is added to the static _tempFiles list, which keeps a reference
        /// to it. This class never removes entries from that list.
        /// </summary>
        private static TempFileManager GetManagedTempFile(string filePath)
        {
            TempFileManager temFile = new TempFileManager(filePath);

            _tempFiles.Add(temFile);

            return temFile;
        }

        /// <summary>
        /// Reads the FilterManager object's constructor-arg list in the sf namespace and returns
        /// each value in document order. The values are file type paths, tried first relative to
        /// the File Types folder. Returns null when the file is missing or fails to load, and an
        /// empty list when nothing matches.
        /// </summary>
        private static List<string> GetProjectFileTypes(string projectFileTypesFolder)
        {
            List<string> projectfileTypes = new List<string>();

            string fileTypesManagerConfigPath = Path.Combine(projectFileTypesFolder, "FilterFramework2Configuration.xml");
            if (!File.Exists(fileTypesManagerConfigPath))
            {
                _log.Error(string.Format("Unable to locate FilterFramework2Configuration.xml file [{0}]", fileTypesManagerConfigPath));
                return null;
            }

            try
            {
                XDocument configDocument = XDocument.Load(fileTypesManagerConfigPath);

                XmlNamespaceManager ns = new XmlNamespaceManager(new NameTable());
                ns.AddNamespace("sf", "http://www.springframework.net");

                IEnumerable<XElement> fileTypes = configDocument.XPathSelectElements("/sf:objects/" +
                    "sf:object[@id='FilterManager']/sf:constructor-arg/" +
                    "sf:list/sf:value", ns);

                foreach (XElement fileType in fileTypes)
                {
                    if (fileType == null)
                    {
                        continue;
                    }

                    projectfileTypes.Add(fileType.Value);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to load FilterFramework2Configuration.xml and extract file types [{0}]", fileTypesManagerConfigPath), ex);
                return null;
            }

            return projectfileTypes;
        }
        
        /// <summary>
        /// Rebuilds the project's file type list in the order given by projectfileTypes.
        /// Definitions found among the installed ones are appended; convertible custom ones are
        /// converted and inserted just after the last definition handled. Example: A installed, C
        /// custom, B installed gives A, C, B. Hidden installed definitions are then moved to the
        /// end, and the result is saved into settingsBundle.
        /// </summary>
        private static void ConvertCustomGarletorFileTypes(ISettingsBundle settingsBundle, List<string> projectfileTypes, string fileTypesFolder)
        {
            IFileTypeManager installedManager = new PocoFilterManager(true);
            IFileTypeManager projectManager = new PocoFilterManager(false);

            IFileTypeDefinition lastFileTypeDefinition = null;

            foreach (string fileTypePath in projectfileTypes)
            {
                // the file types listed in FilterFramework2Configuration.xml have file paths relative to the file type folder, so add 'File Types'
                // to the path here if the file does exist relative to the 'File Types' folder. This is different to the .zip file types exported from
                // studio 2009, where the paths are relative to the project root, so the 'File Types' are not part of the path.
                string filePath = Path.Combine(fileTypesFolder, fileTypePath);
                if (!File.Exists(filePath))
                {
                    // failing that, try without the 'File Types' part, just in case we have one of the zip files or someone 
                    // has constructed this manually ...
                    filePath = fileTypePath;
                    if (!File.Exists(filePath))
                    {
                        _log.Error(string.Format("Failed to locate sdlfiletype file [{0}]", filePath));
                        continue;
                    }
                }

                FileTypeDefinitionId fileTypeId = GetFileTypeDefinitionId(filePath);
                // Files whose definition id cannot be read are skipped.
                if (string.IsNullOrEmpty(fileTypeId.Id))
                {
                    continue;
                }

                XDocument fileTypeDocument = XDocument.Load(filePath);

                if (fileTypeId.Id == "TTX 2.0 v 1.0.0.0")
                {
                    fileTypeId = new FileTypeDefinitionId("TTX 2.0 v 2.0.0.0");
                }

                IFileTypeDefinition definition = installedManager.FindFileTypeDefinition(fileTypeId);
                if (definition != null)
                {
                    // add installed file types directly to the project ...
                    lastFileTypeDefinition = definition;
                    projectManager.AddFileTypeDefinition(definition);
                    // The enabled state is taken from the project's own file type document and set
                    // on the installed definition.
                    definition.FileTypeInformation.Enabled = Conversion.GetFileTypeEnabledState(fileTypeDocument);
                    continue;
                }

                // A type that is not installed and is not a convertible custom type is dropped
                // from the project list.
                if (!Conversion.IsCustomGarletorFileType(fileTypeDocument) ||
                    !Conversion.IsCustomGarletorFileTypeConvertible(fileTypeDocument))
                {
                    continue;
                }

                FileTypeManagerConfigurationItem item = Conversion.ConvertCustomGarletorFileType(fileTypeDocument, settingsBundle);
                if (item == null)
                {
                    continue;
                }

                IFileTypeDefinition newDefinition = installedManager.CreateFileTypeDefinition(item.FileTypeDefinitionId, item.Profile);
                newDefinition.FileTypeInformation.Hidden = item.Hidden;
                newDefinition.FileTypeInformation.Enabled = item.Enabled;

                if (lastFileTypeDefinition != null)
                {
                    // One past the previous definition's position, which keeps the custom type in
                    // its configured place relative to its neighbours.
                    int index = Array.IndexOf(projectManager.FileTypeDefinitions, lastFileTypeDefinition) + 1;
                    projectManager.InsertFileTypeDefinition(index, newDefinition);
                }
                else
                {
                    projectManager.AddFileTypeDefinition(newDefinition);
                }

                lastFileTypeDefinition = newDefinition;
            }

            // we need to make sure the hidden definitions are towards the end of the list, not the beginning ...
            var hiddenFileTypeDefinitions = installedManager.FileTypeDefinitions
                .Where(sd => sd.FileTypeInformation.Hidden);
            // Every hidden installed definition ends up at the end, whether or not the project
            // listed it. Ones already present are removed first so that each appears only once.
            foreach (IFileTypeDefinition definition in hiddenFileTypeDefinitions)
            {
                if (projectManager.FileTypeDefinitions.Contains(definition))
                {
                    projectManager.RemoveFileTypeDefinition(definition);
                }
                
                projectManager.AddFileTypeDefinition(definition);
            }

            // now store the file type definitions in the settings bundle
            FileTypeManagerConfiguration projectConfiguration = new FileTypeManagerConfiguration(settingsBundle);
            // Copies the final order and states from projectManager into the configuration, then
            // writes that configuration into settingsBundle.
            projectConfiguration.PopulateFromFileTypeManager(projectManager);
            projectConfiguration.SaveConfigurationData(settingsBundle);
        }

        /// <summary>
        /// A missing file yields a default id, and the caller skips it when its Id is null or
        /// empty.
        /// </summary>
        private static FileTypeDefinitionId GetFileTypeDefinitionId(string projectFileTypeFilePath)
        {
            if (!File.Exists(projectFileTypeFilePath))
            {
                return new FileTypeDefinitionId();
            }

            string fileTypeDefinitionId = Conversion.GetFileTypeDefinitionId(projectFileTypeFilePath);

            return new FileTypeDefinitionId(fileTypeDefinitionId);
        }

        private static void UpdateVersionNumber(XDocument document)
        {
            XElement root = document.Root;
            if (root != null)
            {
                XAttribute root_version = root.Attribute("Version");
                if (root_version != null)
                {
                    root_version.SetValue(GetCurrentVersion(root.Name.LocalName));
                }
            }
        }
    }
}
