using System;
using System.IO;
using Garletor.ProjectApi.Helpers;
using Drarovex.Interop.XConvert;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// An abstract base class that supports project-wide converting of files to bilingual
    /// or multilingual form (using Context Print and XConvert). It can be derived from 
    /// (customised) to provide high performance (using XConvert to generate some or all 
    /// output for increased speed).
    /// Found in the Garletor.ProjectApi.AutomaticTasks assembly.        
    /// </summary>    
    public abstract class ConvertBase : TaskBase
    {
        #region Members
        /// <summary>
        /// File extension    
        /// </summary>
        public const string SKL_SUFFIX = ".skl";
        /// <summary>
        /// File type to be searched for in Studio UI
        /// </summary>        
        public const string SKL_FILETYPE = "GarletorGenericDelimitedSkl";
        /// <summary>
        /// File type to be searched for in Studio UI
        /// </summary>
        public const string GDF_FILETYPE = "Generic Delimited Documents";

        #endregion

        #region Abstract Methods
        /// <summary>
        /// Each handler receives a file whose translatable file and file type information have
        /// already been checked as present and non-empty by ProcessFile.
        /// </summary>
        protected abstract void WordDocFile(IExecutingTaskFile executingTaskFile);
        protected abstract void STagFrameFile(IExecutingTaskFile executingTaskFile);
        protected abstract void STagInterleafFile(IExecutingTaskFile executingTaskFile, bool isDoc);
        protected abstract void XConvertibleFile(IExecutingTaskFile executingTaskFile);
        protected abstract void XConvertWithFilter(IExecutingTaskFile executingTaskFile);

        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor    
        /// </summary>
        public ConvertBase()
        {                       
            // Download and upload each take 5 percent of the progress range, so the per-file
            // conversion work shares what remains.
            ShouldDownloadFiles = true;
            DownloadFilesPercentage = 5;
            ShouldUploadFiles = true;
            UploadFilesPercentage = 5;
            // Filter definitions are written out before processing so that GetFilterFilepath can
            // find them under SettingsFolder.
            ShouldWriteFilterDefinitions = true;           
        }        

        #endregion        

        #region Protected Methods
        /// <summary>
        /// Override the ProcessFile method in the base class
        /// to define the file type specific action         
        /// Sets the ExecutingTaskFile status to the appropriate state.
        /// </summary>
        /// <param name="executingTaskFile"></param>        
        protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
        {            
            // CanConvertFile already completes or fails the task file when it returns false, so
            // nothing else may touch the file's status here.
            if (!CanConvertFile(executingTaskFile)) 
            { return; }

            // This repeats the null check done in CanConvertFile, so it only logs and does not
            // fail or complete the file.
            ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
            if (translatableFile == null)
            {
                Log.Error("(Non-translatable files can not be processed)."); return; 
            }

            // The empty Guid is treated the same as missing information, because a file type
            // without an identity cannot be routed to a converter.
            IFileTypeInformation fileTypeInformation = GetFileTypeInformation(executingTaskFile);
            if (fileTypeInformation == null || fileTypeInformation.Guid == Guid.Empty)
            {
                executingTaskFile.Fail(StringResources.ConvertBase_NoFileTypeInformation, null);
                return;
            }

            FileFilterType fileFilterType =  fileTypeInformation.FilterType;
            // Built-in filter types are routed by their specific filter; custom types are routed
            // by whether they need tag settings or a filter definition.
            if (fileFilterType.IsBuiltinFileType)
            {
                switch (fileTypeInformation.FilterType.FilterType)
                {
                    // all delimited files, regardless of extension                 
                    case FileFilterType.Filter.BuiltInGDF:                        
                        // Both delimited variants, with and without the skeleton, go through the
                        // Word document path.
                        WordDocFile(executingTaskFile);
                        break;
                    case FileFilterType.Filter.BuiltInGDFSkl:                        
                        WordDocFile(executingTaskFile);
                        break;
                    case FileFilterType.Filter.BuiltInFml3:                        
                        STagFrameFile(executingTaskFile);
                        break;
                    case FileFilterType.Filter.BuiltInItf5:
                        // The Interleaf handler is told whether the project file type is the
                        // document export variant, because one method serves both forms.
                        STagInterleafFile(executingTaskFile, executingTaskFile.ProjectFile.FileTypeName == "InterleafDocExport");
                        break;
                       
                    // convertible
                    case FileFilterType.Filter.BuiltInMif:                    
                    case FileFilterType.Filter.BuiltInRvm:                    
                    case FileFilterType.Filter.BuiltInXVL:
                    case FileFilterType.Filter.BuiltInPageMaker:
                    case FileFilterType.Filter.BuiltInVsd:
                        XConvertibleFile(executingTaskFile);
                        break;
                   
                    // unsupported
                    default:
                        executingTaskFile.Fail(StringResources.ConvertBase_UnknownFilterSpecified, null);
                        break;
                }
            }
            else if (fileTypeInformation.FilterType.RequiresTagSettings)
            {
                // Custom types with tag settings take the same path as the built-in convertible
                // formats.
                XConvertibleFile(executingTaskFile);
            }
            else if (fileTypeInformation.FilterType.RequiresFilterDefinition)
            {
                XConvertWithFilter(executingTaskFile);
            }
            else
            {
                // Reaching here means the file type is neither built-in nor backed by tag settings
                // or a filter definition.
                executingTaskFile.Fail(StringResources.ConvertBase_UnknownFilterTypeSpecified, null);
            }

            // A cancel request is checked before progress is advanced, so a cancelled run never
            // reports this file as done.
            ThrowIfCancelRequested();

            // Progress advances even after a handler has failed the file, which keeps the overall
            // percentage consistent with the number of files visited.
            IncrementProgress(GetFileRange(executingTaskFile));           
        }

        protected IFileTypeInformation GetFileTypeInformation(IExecutingTaskFile executingTaskFile)
        {            
            // This cast assumes every translatable file is also an IProjectFile; if it is not, an
            // InvalidCastException is thrown.
            IFileTypeInformation fileTypeInformation = ((IProjectFile)executingTaskFile.TranslatableFile).FileTypeInformation;            
            return fileTypeInformation;
        }

        protected string GetFilterFilepath(IFileTypeInformation fileTypeInformation)
        {
            // A null name means no filter information could be found, while an empty name means a
            // built-in type that needs no config file; both give an empty path.
            string filterFilename = GetFilterFilename(fileTypeInformation);
            if (filterFilename != null && filterFilename != string.Empty)
            {
                return Path.Combine(SettingsFolder, filterFilename);
            }
            return "";
        }

        protected string GetFilterFilename(IFileTypeInformation fileTypeInformation)
        {
            string filterFilename = null;
            //if this is a _custom_complex_ definition then the
            //underlying file type may have the required filter info
            if (fileTypeInformation.CustomFileTypeDefinition != null)
            {
                // A custom complex definition takes its filter information only from the file type
                // it is treated as, never from its own properties.
                IFileTypeInformation underlyingFileType = fileTypeInformation.CustomFileTypeDefinition.TreatAsFileType;
                if (underlyingFileType != null)
                {
                    // A filter definition is preferred over tag settings whenever both are
                    // present.
                    if (underlyingFileType.FilterDefinition != null)
                    {
                        filterFilename = underlyingFileType.FilterDefinition.FileName;
                    }
                    else if (underlyingFileType.TagSettings != null)
                    {
                        filterFilename = underlyingFileType.TagSettings.FileName;
                    }
                    else if (underlyingFileType.FilterType.IsBuiltinFileType)
                    {
                        //some of the builtin file types don't need associated config
                        //files, i.e. RVM, MIF, VSD, PAGE Maker ListOfTags.xml sample is an exception
                        filterFilename = string.Empty;
                    }
                }
            }
            else if (fileTypeInformation.FilterDefinition != null)
            {
                filterFilename = fileTypeInformation.FilterDefinition.FileName;
            }
            else if (fileTypeInformation.TagSettings != null)
            {
                filterFilename = fileTypeInformation.TagSettings.FileName;
            }
            else if (fileTypeInformation.FilterType.IsBuiltinFileType)
            {
                //some of the builtin file types don't need associated config
                //files, i.e. RVM, MIF, VSD, PAGE Maker ListOfTags.xml sample is an exception
                filterFilename = string.Empty;
            }

            // The result is null when nothing matched, which callers must tell apart from the
            // empty string returned for built-in types.
            return filterFilename;
        }
        
        protected string GetFilterName (IFileTypeInformation fileTypeInformation)
        {            
            return fileTypeInformation.FilterName;
        }

        /// <summary>
        /// Method to search the QuickConvert's IFilterManager, for the passed 
        /// IFileTypeInformation. currently this only works for .xml files
        /// as we can get neither a file & filter name for other filter types nor
        /// a cast from IFileTypeInformation to a valid associated filtertype
        /// </summary>
        /// <param name="qc">XConvert.QuickConvert</param>
        /// <param name="executingTaskFile">IExecutingTaskFile</param>
        /// <returns>XConvert.IFilterDefinition</returns>
        protected Drarovex.Interop.XConvert.IFilterDefinition GetFilterDefinition(IExecutingTaskFile executingTaskFile, QuickConvert qc)
        {            
            IFileTypeInformation fti = GetFileTypeInformation(executingTaskFile);
            // Only the bare file name is compared, so definitions with the same name in different
            // folders cannot be told apart and the first match wins.
            string filepath = GetFilterFilename(fti);

            foreach (Drarovex.Interop.XConvert.IFilterDefinition fd in qc.FilterManager.FilterDefinitions)
            {                
                // When the filter file name is null or empty, no definition path can match, so the
                // result is null.
                if (Path.GetFileName(fd.FilePath) == filepath)                
                {
                    return fd;
                }
            }
            // Callers must handle null, because a missing definition is reported this way and not
            // by an exception.
            return null;            
        }

        /// <summary>
        /// Method to search the DrarovexTagFile's IFilterManager, for the passed 
        /// IFileTypeInformation. currently this only works for .xml files
        /// as we can get neither a file & filter name for other filter types nor
        /// a cast from IFileTypeInformation to a valid associated filtertype
        /// </summary>
        /// <param name="ttf">XConvert.DrarovexTagFile</param>
        /// <param name="executingTaskFile">IExecutingTaskFile</param>
        /// <returns>XConvert.IFilterDefinition</returns>
        protected Drarovex.Interop.XConvert.IFilterDefinition GetFilterDefinition(IExecutingTaskFile executingTaskFile, DrarovexTagFile ttf)
        {            
            IFileTypeInformation fti = GetFileTypeInformation(executingTaskFile);
            string filepath = GetFilterFilename(fti);

            foreach (Drarovex.Interop.XConvert.IFilterDefinition fd in ttf.FilterManager.FilterDefinitions)
            {                
                // This uses the same name-only match as the QuickConvert overload, applied to the
                // tag file's filter manager.
                if (Path.GetFileName(fd.FilePath) == filepath)                
                {
                    return fd;
                }
            }
            return null;
        }
        
        private bool CanConvertFile(IExecutingTaskFile executingTaskFile)
        {
            // Invalid task files are rejected first, before any file type lookup is attempted.
            if (!IsTaskFileValid(executingTaskFile)) { return false; }

            ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
            if (translatableFile != null)
            {
                IFileTypeInformation fileTypeInformation = GetFileTypeInformation(executingTaskFile);
                // A translatable file without a usable file type is failed here, so ProcessFile's
                // later check of the same condition is never reached through this path.
                if (fileTypeInformation == null || fileTypeInformation.Guid == Guid.Empty)
                {
                    executingTaskFile.Fail(StringResources.ConvertBase_NoFilterOrTagSettingSet, null);                  
                    return false;
                }
            }
            else
            {
                ILocalizableFile localizableFile = executingTaskFile.LocalizableFile;
                if (localizableFile != null)
                {
                    // Localizable files that are not translatable complete without a message, as
                    // there is nothing to convert.
                    executingTaskFile.Complete(null, null);
                    return false;
                }
                else
                {
                    // Files that are neither translatable nor localizable also complete rather
                    // than fail, but they carry a notice.
                    executingTaskFile.Complete(null, StringResources.ConvertBase_NonTranslatableFilesNotProcessed);
                    return false;
                }
            }
            return true;
        }

        protected virtual IAuxiliaryFile AddAuxiliaryFile(IExecutingTaskFile executingTaskFile, string absoluteFilename, string fileTypeName)
        {
            ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
            if (translatableFile == null)
            {
                return null;
            }

            // Returns null for non-translatable files instead of throwing, so callers must check
            // the result.
            return translatableFile.AssociateAuxiliaryFile(absoluteFilename, fileTypeName);
        }

        protected virtual void RemoveAuxiliaryFiles(IExecutingTaskFile executingTaskFile, string absoluteFilename)
        {
            ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
            if (translatableFile == null)
            {
                return;
            }

            // Only the file name part of the path is passed, so the directory in absoluteFilename
            // has no effect.
            translatableFile.RemoveAuxiliaryFiles(new FileInfo(absoluteFilename).Name);
        }
        #endregion
    }
}
