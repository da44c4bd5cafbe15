/*
 * Converts the finished output file to XLS in place while holding ExcelHelper's shared mutex. The
 * base tweak runs only after the conversion succeeds.
 */
#region Using Directives
using System.IO;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
#endregion

namespace Garletor.FileTypeSupport.Filters.Excel
{
    public class PostTweaker : AbstractFilePostTweaker
    {
        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            // WaitOne without a timeout blocks until the mutex is free. A false result is turned
            // into a FileTypeSupportException.
            if (!ExcelHelper.Mutex.WaitOne())
            {
                throw new FileTypeSupportException(StringResources.MutexNotObtainedConvertingToXLS);
            }

            // For example, an output at out\book.xls is first copied to out\book.xls.xlsx.
            var tempFile = outputFileProperties.OutputFilePath + ".xlsx";
            var originalDeleted = false;

            try
            {
                // The file is copied before it is deleted, so a copy is always there to restore
                // from. originalDeleted tells the catch block whether a restore is needed.
                File.Copy(outputFileProperties.OutputFilePath, tempFile);
                File.Delete(outputFileProperties.OutputFilePath);
                originalDeleted = true;
                ExcelHelper.ConvertXLSXToXLS(tempFile, outputFileProperties.OutputFilePath);
            }
            catch
            {
                // Puts the original output back from the copy when the conversion fails.
                if (originalDeleted && File.Exists(tempFile))
                {
                    File.Copy(tempFile, outputFileProperties.OutputFilePath, true);
                }

                throw;
            }
            finally
            {
                // This block runs on success and on failure, so the temporary copy is removed and
                // the mutex is released either way.
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                ExcelHelper.Mutex.ReleaseMutex();
            }

            base.Tweak(outputFileProperties);
        }
    }
}
