/*
 * A list of definition fields that also carries a level and a pick-list map. The level defaults to
 * entry level, and the map starts out empty.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class DefinitionFieldsEntity : List<DefinitionFieldEntity> {
        public DefinitionFieldsEntity() {
            Level = FieldLevel.EntryLevel;
            PickListMap = new Dictionary<string, List<string>>();
        }

        public FieldLevel Level {
            get;
            set;
        }

        public Dictionary<string, List<string>> PickListMap {
            get;
            set;
        }

        /// <summary>
        /// Returns a new list in depth-first pre-order, and the collection itself is left
        /// unchanged. For example, [A with children [B, C], D] gives A, B, C, D. The Level and
        /// PickListMap of nested collections are not carried into the result.
        /// </summary>
        public List<DefinitionFieldEntity> Flatten() {
            var flattenedEntityList = new List<DefinitionFieldEntity>();
            FlattenInternal(this, flattenedEntityList);
            return flattenedEntityList;
        }

        private static void FlattenInternal(DefinitionFieldsEntity defFieldsEntity,
                                            List<DefinitionFieldEntity> list) {
            foreach (var t in defFieldsEntity) {
                list.Add(t);
                if (t.DefinitionFieldsEntity != null && t.DefinitionFieldsEntity.Count > 0) {
                    FlattenInternal(t.DefinitionFieldsEntity, list);
                }
            }
        }
    }
}
