using System;
using System.Collections.Generic;

namespace Garletor.Core.Bcm.BcmModel.PartialSerialization
{
    /// <summary>
    /// One file of a partially read document: its data and its paragraph units, which are read when first asked for.
    /// </summary>
    public interface IPartialFileSerializer : IDisposable
    {
        /// <summary>
        /// A copy of the file's data (skeleton, metadata, dependency files) with no paragraph units.
        /// </summary>
        File GetFileWithoutParagraphUnits();

        /// <summary>
        /// Sets the file's data (not its paragraph units) to that of <paramref name="file"/>.
        /// </summary>
        void UpdateFileDataWithoutParagraphUnits(File file);

        IEnumerable<ParagraphUnit> GetAllParagraphUnits();

        int GetParagraphUnitCount();

        /// <summary>
        /// The paragraph unit with the id, or null.
        /// </summary>
        ParagraphUnit GetSpecificParagraphUnit(string paragraphUnitId);

        ParagraphUnit GetSpecificParagraphUnit(int index);

        /// <summary>
        /// Puts the paragraph unit in place of the one with its id.
        /// </summary>
        void UpdateParagraphUnit(ParagraphUnit paragraphUnit);
    }
}
