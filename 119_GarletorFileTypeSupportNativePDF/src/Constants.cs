using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Native.PDF
{
    ///<summary>
    /// Class containing constant values used throughout the library
    /// </summary>
    internal static class Constants
    {
        #region FileTypeSupport Member IDs

        /// <summary>
        /// The FileTypeId is a unique identification for a file type.
        /// </summary>
        public const string FileTypeId = "PDF v 3.0.0.0";
        #endregion
    }
}
