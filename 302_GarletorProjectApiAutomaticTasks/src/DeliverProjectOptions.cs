namespace Garletor.ProjectApi.AutomaticTasks
{
    ///<summary>
    /// Options for deliver project automatic task.
    ///</summary>
    public class DeliverProjectOptions
    {
        /// <summary>
        /// The deliver project options parameter name for storing in automatic task properties.
        /// </summary>
        public const string PARAMETERNAME = "DeliverProjectOptions";

        /// <summary>
        /// Delegate to the <see cref="DeliverProject"/> object OverwriteFile event.
        /// </summary>
        public delegate void OverwriteFileDelegate(ILocalizableFile localizableFile, string targetFilePath, out OverwriteFileEventResult result);

        /// <summary>
        /// The handler decides per file through its out result; with several subscribers only the
        /// last handler's result is returned.
        /// </summary>
        public event OverwriteFileDelegate OverwriteFile;

        ///<summary>
        /// The target languages to deliver. Null if no languages are set.
        ///</summary>
        private int[] _targetLanguages;
        ///<summary>
        /// The target languages to deliver. 
        ///</summary>
        public int[] TargetLanguages
        {
            get => _targetLanguages;
            set => _targetLanguages = value;
        }

        /// <summary>
        /// The target location for the exported files
        /// </summary>
        private string _targetLocation;
        public string TargetLocation
        {
            get => _targetLocation;
            set => _targetLocation = value;
        }

        public OverwriteFileEventResult RaiseOverwriteFile(ILocalizableFile localizableFile, string targetFilePath)
        {
            // With no subscriber the default is to confirm overwriting, so existing target files
            // are replaced without a prompt.
            if (OverwriteFile != null)
            {
                OverwriteFile(localizableFile, targetFilePath, out var result);
                return result;
            }

            return OverwriteFileEventResult.OverwriteFileConfirm;
        }
    }
}
