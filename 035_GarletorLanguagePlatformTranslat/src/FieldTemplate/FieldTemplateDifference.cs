/*
 * Compares two sets of attribute declarations matched by Guid. It records which attributes were
 * added, removed or renamed and, for picklist attributes, which options were added, removed or
 * renamed. Caclculate checks each destination attribute against a lookup of the source, then adds
 * the source entries that are absent from the destination. CalculateForPickListValues repeats that
 * pattern over pick values. Nothing clears the lists, so a second call appends to the earlier
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FieldTemplate
{
    internal class FieldTemplateDifference
    {
        private readonly List<AttributeDeclaration> _removed = new List<AttributeDeclaration>();
        private readonly List<AttributeDeclaration> _added = new List<AttributeDeclaration>();
        private readonly List<AttributeDeclaration> _renamed = new List<AttributeDeclaration>();
        private readonly List<(AttributeDeclaration attribute, PickValue)> _removedOptions = new List<(AttributeDeclaration attribute, PickValue)>();
        private readonly List<(AttributeDeclaration attribute, PickValue)> _addedOptions = new List<(AttributeDeclaration attribute, PickValue)>();
        private readonly List<(AttributeDeclaration attribute, PickValue, PickValue)> _renamedOptions = new List<(AttributeDeclaration attribute, PickValue, PickValue)>();

        public IReadOnlyCollection<AttributeDeclaration> RemovedAttributes => _removed;

        public IReadOnlyCollection<AttributeDeclaration> AddedAttributes => _added;

        public IReadOnlyCollection<AttributeDeclaration> RenamedAttributes => _renamed;

        public IReadOnlyCollection<(AttributeDeclaration attribute, PickValue)> RemovedOptions => _removedOptions;

        public IReadOnlyCollection<(AttributeDeclaration attribute, PickValue)> AddedOptions => _addedOptions;

        public IReadOnlyCollection<(AttributeDeclaration attribute, PickValue, PickValue)> RenamedOptions => _renamedOptions;

        public void Caclculate(IReadOnlyCollection<AttributeDeclaration> source, IReadOnlyCollection<AttributeDeclaration> destination)
        {
            // ToDictionary throws if two source attributes share a Guid, so Guids must be unique
            // within each collection.
            var sourceMap = source.ToDictionary(s => s.Guid, s => s);

            foreach (var destinationAttribute in destination)
            {
                if (sourceMap.TryGetValue(destinationAttribute.Guid, out var sourceAttribute))
                {
                    if (sourceAttribute.Type != destinationAttribute.Type)
                    {
                        // It is technically a remove, and then an add-back with a different type.
                        _removed.Add(destinationAttribute);
                        _added.Add(sourceAttribute);
                    }
                    else
                    {
                        // Names are compared ignoring case, so changing 'Client' to 'client' is
                        // not reported as a rename; picklist values are compared whether or not
                        // the name changed.
                        if (!AreEqual(destinationAttribute.Name, sourceAttribute.Name))
                        {
                            // The renamed entry is the source declaration, given the destination's
                            // Id; this changes the caller's source object.
                            sourceAttribute.Id = destinationAttribute.Id;
                            _renamed.Add(sourceAttribute);
                        }

                        CalculateForPickListValues(destinationAttribute, sourceAttribute);
                    }
                }
                else if (!Field.IsSystemFieldName(destinationAttribute.Name))
                {
                    // A destination attribute with no source match counts as removed unless its
                    // name is a system field name, so system fields are never reported as removed
                    // here.
                    _removed.Add(destinationAttribute);
                }
            }

            // In the second pass, source attributes whose Guid has no destination match are added;
            // this step throws on duplicate destination Guids.
            var destinationMap = destination.ToDictionary(s => s.Guid, s => s);
            var addedAttributes = source.Where(sourceAttribute => !destinationMap.ContainsKey(sourceAttribute.Guid));
            _added.AddRange(addedAttributes);
        }

        private void CalculateForPickListValues(AttributeDeclaration destinationAttribute, AttributeDeclaration sourceAttribute)
        {
            // Nothing to compare
            if (!sourceAttribute.IsPicklistField)
            {
                return;
            }

            // This is reached only when both declarations have the same type. A pick value whose
            // text differs, ignoring case, is stored as renamed with the destination value first
            // and the source value second.
            var sourceMap = sourceAttribute.Picklist.ToDictionary(p => p.Guid, p => p);

            foreach (var destinationAttributePickValue in destinationAttribute.Picklist)
            {
                if (sourceMap.TryGetValue(destinationAttributePickValue.Guid, out var sourceAttributePickValue))
                {
                    if (!AreEqual(sourceAttributePickValue.Value, destinationAttributePickValue.Value))
                    {
                        _renamedOptions.Add((destinationAttribute, destinationAttributePickValue, sourceAttributePickValue));
                    }
                }
                else
                {
                    _removedOptions.Add((destinationAttribute, destinationAttributePickValue));
                }
            }

            // Source pick values missing from the destination are added, each paired with the
            // destination attribute, as the removed and renamed entries are.
            var destinationPickListMap = destinationAttribute.Picklist.ToDictionary(p => p.Guid, p => p);
            var addedPickListValues = sourceAttribute.Picklist.Where(pv => !destinationPickListMap.ContainsKey(pv.Guid))
                                                     .Select(pv => (destinationAttribute, pv));

            _addedOptions.AddRange(addedPickListValues);
        }

        private static bool AreEqual(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }
    }
}
