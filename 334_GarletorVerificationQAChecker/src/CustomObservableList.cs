using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.Verification.QAChecker
{
    /// <summary>
    /// A list of the QA checker's settings items (word pairs, regular expression rules) that tells of its changes and is
    /// kept in the QA checker's settings group item by item.
    /// </summary>
    public class CustomObservableList<T> : ObservableList<T>
    {
        public CustomObservableList()
        {
        }

        public CustomObservableList(IEnumerable<T> items) : base(items)
        {
        }
    }
}
