using System;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Packaging
{ 
    /// <summary>   Interface for external package converter which can be implemented and be plugged into processing
    /// of inport/export portable projects. </summary>
    public interface IExternalPackageConverter
    {
        /// <summary>   Event queue for subscription on message events. Will be raised during conversion 
        /// to report on process progress and provide information on the current action. </summary>
        event EventHandler<PackageConverterMessageEventArgs> PackageMessage;

        /// <summary>   Event queue for subscription on package conversion Changed events. Will be raised after conversion 
        /// has been finished and can be used to query for conversion result.
        /// See also <see cref="ConversionResult"/> property. </summary>
        event EventHandler<ConvertExternalPackageEventArgs> PackageConverted;

        /// <summary>
        /// Conversion result of last conversion process. Will be null as long as no conversion has been finished.
        /// </summary>
        PackageConversionResult ConversionResult { get; }

        /// <summary>   Converts an external package (inbound) to a portable project package including creation of all necessary
        /// project and TM/TB resource. </summary>
        /// <param name="context">              The conversion context that contains the implementing hosts references to
        /// the taget resources. </param>
        /// <param name="externalPackageConversionInfo">    Information about the external package that must be processed
        /// and parameter and preferences which needs to be taken into account. </param>
        void ConvertPackage(IConversionContext context, ExternalPackageConversionInfo externalPackageConversionInfo);

        /// <summary>   Converts a returned portable project package to return package. Converted package will be returned via
        /// conversion context so it can be picked up by host for futher processing. </summary>
        /// <param name="context">              The conversion context that contains the implementing hosts references to
        /// the taget resources. </param>
        /// <param name="externalPackageConversionInfo">    Information about the external package that must be processed
        /// and parameter and preferences which needs to be taken into account. </param>
        void ConvertReturnPackage(IConversionContext context, ExternalPackageConversionInfo externalPackageConversionInfo);
    }
}
