namespace Garletor.TranslationStudio.Api.Packaging
{
    /// <summary>
    /// These ids are compared against custom job ids in batch tasks, so changing a value breaks
    /// matching against stored tasks.
    /// </summary>
    public class PackagingConstants
    {
        /// <summary>
        /// This job id is used to check if the project batch task contains
        /// the custom job task for composing and sending the return package.
        /// </summary>
        public const string ReturnPackageCustomJobId = "SendPackageJob";

        /// <summary>
        /// This job id is used to check if the project batch task contains the custom
        /// job task for importing a package.
        /// </summary>
        public const string OpenPackageCustomJobId = "ImportPackageJob";
    }
}
