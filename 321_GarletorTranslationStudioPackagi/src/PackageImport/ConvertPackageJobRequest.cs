using System;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Packaging.Convertors;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// Converts a package of another format with the convertor the open package wizard found for its file: a file with
    /// the convertor's return package extension as a return package, any other as a project package.
    /// </summary>
    public class ConvertPackageJobRequest : AbstractJobRequest
    {
        private readonly IPackageConvertorDescriptor _packageConvertorDescriptor;
        private readonly string _packageFilePath;

        public ConvertPackageJobRequest(IPackageConvertorDescriptor packageConvertorDescriptor, string packageFilePath)
            : base(StringResources.OpenPackageWizard_ConvertingPage_Name, false)
        {
            _packageConvertorDescriptor = packageConvertorDescriptor;
            _packageFilePath = packageFilePath;
        }

        public override void Execute(IJobExecutionContext context)
        {
            var convertor = _packageConvertorDescriptor.GetConverterInstance();
            if (string.Equals(Path.GetExtension(_packageFilePath), _packageConvertorDescriptor.ReturnPackageFileExtension, StringComparison.InvariantCultureIgnoreCase))
            {
                convertor.ConvertReturnPackage(new PackageConversionInfo());
            }
            else
            {
                convertor.ConvertPackage(new PackageConversionInfo());
            }
        }
    }
}
