/*
 * Maps each confirmation level to a count object that reads and writes the matching element of the
 * project file's XML, creating that element on first access so that increments through the
 * returned count are stored. The public constructor starts from a new, empty XML element tied to
 * no file. Total sums all levels into a fresh count, and SetStatus writes the status back in XML
 * form.
 */
using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// The counts of a file's or language direction's segments by confirmation level, kept in the
    /// project file.
    /// </summary>
    public class ConfirmationStatistics : AbstractConfirmationStatistics
    {
        private readonly Xml.ConfirmationStatistics _xml;

        public ConfirmationStatistics() : this(new Xml.ConfirmationStatistics())
        {
        }

        internal ConfirmationStatistics(Xml.ConfirmationStatistics xml)
        {
            _xml = xml ?? new Xml.ConfirmationStatistics();
        }

        internal Xml.ConfirmationStatistics XmlConfirmationStatistics
        {
            get { return _xml; }
        }

        public override ICountData this[ConfirmationLevel confirmationLevel]
        {
            get
            {
                // Every level the enum defines needs a case here, since Total reads each of them
                // and a level without a case throws.
                switch (confirmationLevel)
                {
                    case ConfirmationLevel.Unspecified: return Wrap(_xml.Unspecified, x => _xml.Unspecified = x);
                    case ConfirmationLevel.Draft: return Wrap(_xml.Draft, x => _xml.Draft = x);
                    case ConfirmationLevel.Translated: return Wrap(_xml.Translated, x => _xml.Translated = x);
                    case ConfirmationLevel.RejectedTranslation: return Wrap(_xml.RejectedTranslation, x => _xml.RejectedTranslation = x);
                    case ConfirmationLevel.ApprovedTranslation: return Wrap(_xml.ApprovedTranslation, x => _xml.ApprovedTranslation = x);
                    case ConfirmationLevel.RejectedSignOff: return Wrap(_xml.RejectedSignOff, x => _xml.RejectedSignOff = x);
                    case ConfirmationLevel.ApprovedSignOff: return Wrap(_xml.ApprovedSignOff, x => _xml.ApprovedSignOff = x);
                    default: throw new ArgumentOutOfRangeException("confirmationLevel");
                }
            }
        }

        /// <summary>
        /// The sum of all levels.
        /// </summary>
        public override ICountData Total
        {
            get
            {
                CountData total = new CountData();
                // Reading every level through the indexer creates any missing level elements in
                // the XML; the returned total is standalone, so changing it does not alter the
                // levels.
                foreach (ConfirmationLevel level in Enum.GetValues(typeof(ConfirmationLevel)))
                {
                    total.Increment(this[level]);
                }
                return total;
            }
        }

        public override ValueStatus Status
        {
            get { return StatisticsConvert.ToValueStatus(_xml.Status); }
        }

        /// <summary>
        /// Statistics read from the file can be brought up to date.
        /// </summary>
        public override bool CanUpdate
        {
            get { return true; }
        }

        internal void SetStatus(ValueStatus status)
        {
            _xml.Status = StatisticsConvert.ToXml(status);
        }

        private static CountData Wrap(Xml.CountData xml, Action<Xml.CountData> set)
        {
            // A missing element is created and stored through the setter before wrapping, so the
            // count returned and the XML share one element.
            if (xml == null)
            {
                xml = new Xml.CountData();
                set(xml);
            }
            return new CountData(xml);
        }
    }
}
