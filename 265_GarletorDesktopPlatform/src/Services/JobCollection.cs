using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Represents a collection of <see cref="IJob"/> objects.
    /// </summary> 
    public class JobCollection:ReadOnlyCollection<IJob>
    {
        /// <summary>
        /// Only this assembly can create one, so outside code sees a read-only view over the list
        /// passed in.
        /// </summary>
        internal JobCollection(IList<IJob> list) : base(list) { }
    }
}
