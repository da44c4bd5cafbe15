/*
 * Pairs a file with its paragraph units; the constructor also writes the given skeleton onto that
 * file, changing the object passed in.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Bcm.BcmConverters.ToBilingualApi;

internal class VirtualFile
{
    public File File { get; }
    public List<ParagraphUnit> ParagraphUnits { get; }

    public VirtualFile(File file, List<ParagraphUnit> paragraphUnits, FileSkeleton fileSkeleton)
    {
        File = file;
        ParagraphUnits = paragraphUnits;
        File.Skeleton = fileSkeleton;
    }
}
