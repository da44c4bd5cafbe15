using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Specification
{
    /// <summary>
    /// The specification to check the state of is double click.
    /// </summary>
    public class IsDoubleClickSpecification : IProjectOperationSpecification
    {
        private readonly System.EventArgs _eventArgs;

        /// <summary>
        /// The specification to initialize a new instance of IsDoubleClickSpecification.
        /// </summary>
        /// <param name="eventArgs">The event args to check.</param>
        public IsDoubleClickSpecification(System.EventArgs eventArgs)
        {
            _eventArgs = eventArgs;
        }

        /// <inheritdoc/>
        public bool IsSatisfiedBy(IProject project)
        {
            // Passes only for a left-button double-click; keyboard activation or any non-mouse
            // event args always fail.
            if (_eventArgs is MouseEventArgs mouseEvent && mouseEvent.Button == MouseButtons.Left && mouseEvent.Clicks == 2)
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Equality ignores the stored event args, so specs built from different events compare
            // equal.
            return obj is IsDoubleClickSpecification;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Constant hash matches the type-only Equals above.
            return 70735559;
        }
    }
}
