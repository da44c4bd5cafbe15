/*
 * A job request that attaches one already uploaded file to a Language Cloud project. The
 * constructor captures every argument the provider call needs. The file name is also passed to the
 * base class as the job request name. Execute blocks until the async AttachFile call completes, so
 * the job service sees the work finish inside Execute.
 */
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Projects.Models;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData.Jobs
{
    public class AttachFilesToLCProjectJob : AbstractJobRequest
    {
        private readonly string _projectID;
        private readonly FileRole _usage;
        private readonly string _fileExtension;
        private readonly string _fileName;
        private readonly string _fileUrl;
        private readonly string _sourceLanguage;

        private readonly IProjectProvider _projectProvider;

        public AttachFilesToLCProjectJob(IProjectProvider projectProvider, string projectID, FileRole usage, string fileExtension, string fileName,
                                         string fileUrl, string sourceLanguage)
            : base(fileName)
        {
            _projectID = projectID;
            _usage = usage;
            _fileExtension = fileExtension;
            _fileName = fileName;
            _fileUrl = fileUrl;
            _sourceLanguage = sourceLanguage;
            _projectProvider = projectProvider;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // Task.Run starts the async call on the thread pool before blocking, so its
            // continuations do not need the caller's context. GetAwaiter().GetResult() rethrows
            // the original exception rather than an AggregateException, which lets the job fail
            // with it. The returned value is not used.
            var task = Task.Run(() => _projectProvider.AttachFile(_projectID, _fileName, _fileUrl, _sourceLanguage, _usage, _fileExtension))
               .GetAwaiter().GetResult();
        }
    }
}
