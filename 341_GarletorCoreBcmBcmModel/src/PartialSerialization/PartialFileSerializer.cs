/*
 * Gives access to one file of a PartialBcmSerializer through the state the owner keeps for it.
 * Every access loads the file's paragraph units into that state on first use, and updates change
 * that state in place. Disposing it only drops the cached units if nothing was changed, so the
 * next access reads them from the content again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Bcm.BcmModel.PartialSerialization
{
    internal sealed class PartialFileSerializer : IPartialFileSerializer
    {
        private readonly PartialBcmSerializer _owner;
        private readonly PartialBcmSerializer.FileState _state;

        public PartialFileSerializer(PartialBcmSerializer owner, PartialBcmSerializer.FileState state)
        {
            _owner = owner;
            _state = state;
        }

        public File GetFileWithoutParagraphUnits() => _owner.CopyFileData(_state.Data);

        public void UpdateFileDataWithoutParagraphUnits(File file)
        {
            if (file == null)
            {
                throw new ArgumentNullException(nameof(file));
            }
            // Units are loaded before the data is replaced so their parent links can be moved to
            // the new data. Setting IsChanged below keeps them past dispose.
            var paragraphUnits = _owner.LoadParagraphUnits(_state);
            var data = _owner.CopyFileData(file);
            // The file keeps its own id whatever the given data holds, because the owner finds
            // files by id.
            data.Id = _state.Data.Id;
            _state.Data = data;
            foreach (var paragraphUnit in paragraphUnits)
            {
                paragraphUnit.ParentFile = data;
            }
            _state.IsChanged = true;
        }

        /// <summary>
        /// A new list on each call, so a caller may change it freely; the unit objects in it are
        /// the cached ones.
        /// </summary>
        public IEnumerable<ParagraphUnit> GetAllParagraphUnits() => _owner.LoadParagraphUnits(_state).ToList();

        public int GetParagraphUnitCount() => _owner.LoadParagraphUnits(_state).Count;

        public ParagraphUnit GetSpecificParagraphUnit(string paragraphUnitId)
        {
            return _owner.LoadParagraphUnits(_state).FirstOrDefault(paragraphUnit => paragraphUnit.Id == paragraphUnitId);
        }

        public ParagraphUnit GetSpecificParagraphUnit(int index) => _owner.LoadParagraphUnits(_state)[index];

        public void UpdateParagraphUnit(ParagraphUnit paragraphUnit)
        {
            if (paragraphUnit == null)
            {
                throw new ArgumentNullException(nameof(paragraphUnit));
            }
            var paragraphUnits = _owner.LoadParagraphUnits(_state);
            // Matched by id, first match. A unit whose id is not in the file is refused, not
            // added.
            var index = paragraphUnits.FindIndex(existing => existing.Id == paragraphUnit.Id);
            if (index < 0)
            {
                throw new ArgumentException($"The file has no paragraph unit '{paragraphUnit.Id}'.", nameof(paragraphUnit));
            }
            paragraphUnit.ParentFile = _state.Data;
            paragraphUnits[index] = paragraphUnit;
            _state.IsChanged = true;
        }

        /// <summary>
        /// Lets go of the paragraph units read, unless they were changed (the document keeps the changes).
        /// </summary>
        public void Dispose()
        {
            if (!_state.IsChanged)
            {
                _state.ParagraphUnits = null;
            }
        }
    }
}
