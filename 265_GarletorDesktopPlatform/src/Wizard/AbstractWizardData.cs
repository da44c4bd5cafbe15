using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// Base class from which IWizardData can derive and reuse common code.
    /// </summary>
    public abstract class AbstractWizardData : IWizardData
    {
        Dictionary<String, Object> _customData;

        #region Construction

        protected AbstractWizardData()
        {
            _customData = new Dictionary<string, object>();
        }

        #endregion

        #region IWizardData implementation

        public virtual void OnFinish()
        {
        }

        public virtual void OnClose()
        {
        }

        public virtual void OnCancel()
        {
        }

        public virtual void WriteSummary(IWizardSummaryWriter writer)
        {
        }

        /// <summary>
        /// Adds or replaces the value for key; the Remove is not needed for this, since the indexer
        /// alone overwrites an existing entry. A null key throws from the dictionary.
        /// </summary>
        public void SetCustomData(String key, Object value)
        {
            if (_customData.ContainsKey(key))
            {
                _customData.Remove(key);
            }

            _customData[key] = value;
        }

        /// <summary>
        /// Returns null both for a missing key and for a key stored with a null value, so callers
        /// cannot tell the two apart.
        /// </summary>
        public Object GetCustomData(String key)
        {
            if (_customData.TryGetValue(key, out var data))
            {
                return data;
            }

            return null;
        }

        /// <summary>
        /// Removing a key that is absent does nothing.
        /// </summary>
        public void RemoveCustomData(String key)
        {
            if (_customData.ContainsKey(key))
            {
                _customData.Remove(key);
            }
        }
        #endregion

        public IDictionary<string, object> GetCustomDataCollection()
        {
            return _customData ?? (_customData = new Dictionary<string, object>());
        }
    }
}
