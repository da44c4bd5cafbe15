using System;
using Npgsql;
using Newtonsoft.Json;
using NpgsqlTypes;
using Garletor.Core.FineGrainedAlignment.Model;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl.Model.PostgreSQL
{
    /// <summary>
    /// Row of the score matrix as Npgsql maps it to a composite type, with fields matched by the
    /// PgName attributes rather than by property names.
    /// </summary>
    internal class ModelMatrixEntry
    {
        /// <remarks>
        /// This informs the object mapper how to Npgsql handles this value
        /// </remarks>
        [PgName("sourcekey")]
        public int SourceKey { get; set; }

        /// <remarks>
        /// This informs the object mapper how to Npgsql handles this value
        /// </remarks>
        [PgName("targetkey")]
        public int TargetKey { get; set; }

        /// <remarks>
        /// This informs the object mapper how to Npgsql handles this value
        /// </remarks>
        [PgName("floatval")]
        public double Value { get; set; }

        /// <summary>
        /// Parameterless constructor so the mapper can create instances when reading rows back.
        /// </summary>
        public ModelMatrixEntry()
        {
               
        }

        /// <summary>
        /// Copies the keys and score across; a null entry throws before any field is set.
        /// </summary>
        public ModelMatrixEntry(TranslationModelMatrixEntry matrixEntry)
        {
            if (matrixEntry == null)
            {
                throw new ArgumentNullException("matrixEntry");
            }
            SourceKey = matrixEntry.SourceKey;
            TargetKey = matrixEntry.TargetKey;
            Value = matrixEntry.Value;
        }
    }
}
