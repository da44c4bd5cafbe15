/*
 * Holds a settable comment for package report options, alongside a constant parameter name string.
 */
namespace Garletor.ProjectApi.AutomaticTasks
{
    public class PackageReportOptions
    {
        public const string PARAMETERNAME = "PackageReportOptions";
        private string _comment;

        public string Comment
        {
            get => _comment;
            set => _comment = value;
        }
    }
}
