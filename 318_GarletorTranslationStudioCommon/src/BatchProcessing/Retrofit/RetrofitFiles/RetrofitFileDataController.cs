/*
 * Provides the data controller for retrofit files by passing its helper and interim file data
 * unchanged to DataControllerBase, adding no behaviour of its own.
 */
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit.RetrofitFiles;

public class RetrofitFileDataController : DataControllerBase
{
  public RetrofitFileDataController(IDataControllerHelper helper, IInterimFileData fileData)
    : base(helper, fileData)
  {
  }
}
