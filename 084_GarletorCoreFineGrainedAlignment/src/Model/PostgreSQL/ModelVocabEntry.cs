using System;
using Newtonsoft.Json;
using NpgsqlTypes;
using Garletor.Core.FineGrainedAlignment.Model;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl.Model.PostgreSQL
{
    /// <summary>
    /// Vocabulary row holding the token as bytes, since the vocab field is stored as a byte array
    /// rather than text.
    /// </summary>
    internal class ModelVocabEntry
    {
        /// <remarks>
        /// This informs the object mapper how to Npgsql handles this value
        /// </remarks>
        [PgName("id")]
        public int Key { get; set; }

        /// <remarks>
        /// This informs the object mapper how to Npgsql handles this value
        /// </remarks>
        [PgName("vocab")]
        public byte[] Vocab { get; set; }

        /// <remarks>
        /// This informs the object mapper how to Npgsql handles this value
        /// </remarks>
        [PgName("freq")]
        public int Occurrences { get; set; }

        public ModelVocabEntry()
        {
               
        }

        /// <summary>
        /// The caller supplies the string-to-bytes encoding, so reading rows back must decode with
        /// the matching conversion.
        /// </summary>
        public ModelVocabEntry(TranslationModelVocabEntry vocabEntry, Func<string, byte[]> stringToByteConverter)
        {
            if (vocabEntry == null)
            {
                throw new ArgumentNullException("vocabEntry");
            }
            if (stringToByteConverter == null)
            {
                throw new ArgumentNullException("stringToByteConverter");
            }
            // Both arguments are checked before this point, so no partly filled row is ever built.
            Key = vocabEntry.Key;
            Vocab = stringToByteConverter(vocabEntry.Token);
            Occurrences = vocabEntry.Occurrences;
        }
    }
}
