using Garletor.Tools.Common;
using System;

namespace Garletor.Tools.Msi
{
    /// <summary>
    /// Provides information about MSI installation components.
    /// </summary>
    public class Component
    {
        private readonly Guid componentID;

        /// <summary>
        /// Initializes a new instance of the <see cref="Component"/> class.
        /// </summary>
        /// <param name="id">The unique identifier of the installation component.</param>
        /// <exception cref="ArgumentException"><paramref name="id"/> is <see cref="Guid.Empty"/>.</exception>
        /// <exception cref="MSIException">An error occurred while attempting to locate the specified <paramref
        /// name="id"/>.</exception>
        public Component(Guid id)
        {
            // Only the empty GUID is rejected here; an unknown but well-formed ID reaches the
            // installer, and any non-zero status it returns becomes an MSIException.
            if (id == Guid.Empty)
            {
                throw new ArgumentException("A product code must be specified.");
            }

            this.componentID = id;

            string path;
            API.ComponentState state;
            // The status is checked before state and path are read, so a failed lookup never
            // yields a half-built Component.
            Utility.TranslateError(API.LocateComponent(id, out state, out path));

            // Local, Source and SourceAbsent all count as installed, so IsInstalled can be true
            // while the source is missing; any other state reads as not installed.
            this.IsInstalled = state == API.ComponentState.Local ||
                state == API.ComponentState.Source ||
                state == API.ComponentState.SourceAbsent;

            // An empty path is stored as null, so callers test Path against null only.
            this.Path = string.IsNullOrEmpty(path) ? null : new PathString(path);
            this.State = state;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Component" /> is installed.
        /// </summary>
        /// <value><c>true</c> if this instance is installed; <c>false</c> otherwise.</value>
        public bool IsInstalled { get; }

        /// <summary>
        /// Gets the disk path for this <see cref="Component" />.
        /// </summary>
        /// <value>The disk path, or <c>null</c> if the <see cref="Component" /> is not installed or is not a file or
        /// folder.</value>
        public PathString Path { get; }

        /// <summary>
        /// Gets the <see cref="API.ComponentState" /> of this <see cref="Component" />.
        /// </summary>
        /// <value>The <see cref="API.ComponentState" /> of this <see cref="Component" />.</value>
        public API.ComponentState State { get; }
    }
}
