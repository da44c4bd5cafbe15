namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
    /// <summary>
    /// A native file a <see cref="NativeFileGenerator"/> wrote: where it is, its name, and the path of the file it was
    /// first converted from.
    /// </summary>
    internal class GeneratedFileInfo
    {
        public string GeneratedFilePath { get; set; }

        public string FileName { get; set; }

        public string OriginalFilePath { get; set; }
    }
}
