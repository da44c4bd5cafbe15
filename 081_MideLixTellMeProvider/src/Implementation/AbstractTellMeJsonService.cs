/*
 * Holds the file service and UI culture shared by the JSON reader and writer. It builds their file
 * path as folder\prefix.culture.json beneath the executing assembly's location.
 */
namespace MideLix.TellMeProvider.Implementation
{
    public class AbstractTellMeJsonService
    {
        private const string FilePath = "{0}\\{1}.{2}.json";

        protected readonly IFileService FileService;
        protected readonly string CurrentUICulture;

        protected AbstractTellMeJsonService(IFileService fileService, string currentUICulture)
        {
            FileService = fileService;
            CurrentUICulture = currentUICulture;
        }

        protected string GetFilePath(string filePrefix, string currentUICulture, string folderPath = TellMeConstants.TellMeFolder)
        {
            var assemblyLocation = FileService.GetExecutingAssemblyLocation();

            var installedFolder = FileService.PathCombine(assemblyLocation, folderPath);

            // For example, location D:\Tools, folder TellMe, prefix Commands and culture en-US
            // give D:\Tools\TellMe\Commands.en-US.json.
            return string.Format(FilePath, installedFolder, filePrefix, currentUICulture);
        }
    }
}
