namespace Garletor.FileTypeSupport.Framework.PreviewControls
{
    /// <summary>
    /// Opens the preview in a Microsoft Office application; the <see cref="DdeSwitch"/> (such as "/x") goes
    /// before the file on the command line when an application path is given.
    /// </summary>
    public class MsOfficeExternalPreviewApplication : GenericExteralPreviewApplication
    {
        public string DdeSwitch { get; set; } = string.Empty;

        protected override string GetArguments(string filePath)
        {
            var arguments = base.GetArguments(filePath);
            return string.IsNullOrEmpty(DdeSwitch) ? arguments : DdeSwitch + " " + arguments;
        }
    }
}
