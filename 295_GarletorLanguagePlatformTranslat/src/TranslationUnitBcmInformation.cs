/*
 * Holds an identifier, version, title and segment number that the constructor stores.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class TranslationUnitBcmInformation
    {
        public TranslationUnitBcmInformation(Guid id, int version, string title, string segmentNumber)
        {
            Id = id;
            Version = version;
            SegmentNumber = segmentNumber;
            Title = title;
        }

        /// <summary>
        /// The DataMember attribute marks each of the four properties for data-contract
        /// serialization.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int Version { get; set; }

        /// <summary>
        /// This is a string, so it can carry any text, not only digits.
        /// </summary>
        [DataMember]
        public string SegmentNumber { get; set; }

        [DataMember]
        public string Title { get; set; }
    }
}
