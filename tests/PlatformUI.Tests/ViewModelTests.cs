/*
 * Exercises the platform's MVVM base classes through a small view model. Its stored properties go
 * through the base class's Get and Set. One computed property is tied to Name with DependsUpon,
 * and data-annotation attributes supply the rules that Validate checks.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// The platform's view models: a change is announced for the properties that depend upon the
    /// one changed, and a validating view model checks its properties against their attributes.
    /// </summary>
    public class ViewModelTests
    {
        /// <summary>
        /// Name and Priority keep no backing fields of their own; their values live in the base
        /// class, reached through Get and Set.
        /// </summary>
        private class ProjectViewModel : ValidationViewModelBase
        {
            [Required(ErrorMessage = "A name is needed.")]
            public string Name
            {
                get => Get<string>();
                set => Set(value);
            }

            [Range(1, 10, ErrorMessage = "From 1 to 10.")]
            public int Priority
            {
                get => Get<int>();
                set => Set(value);
            }

            /// <summary>
            /// Title has no setter, so a change notification for it can only come from the
            /// DependsUpon link to Name.
            /// </summary>
            [DependsUpon(nameof(Name))]
            public string Title => "Project " + Name;
        }

        [Fact]
        public void A_change_is_announced_for_the_properties_that_depend_upon_it()
        {
            var viewModel = new ProjectViewModel();
            var changed = new List<string>();
            viewModel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            viewModel.Name = "Brochure";
            // Setting the same value a second time announces nothing. The list therefore holds one
            // Name and one Title rather than four entries.
            viewModel.Name = "Brochure";

            Assert.Equal(new[] { "Name", "Title" }, changed);
        }

        [Fact]
        public void Validation_keeps_the_errors_of_each_property_until_they_are_cleared()
        {
            // Priority 12 is outside the range 1 to 10, and Name stays null against Required. Each
            // property should therefore carry one error.
            var viewModel = new ProjectViewModel { Priority = 12 };

            Assert.False(viewModel.Validate());
            Assert.True(viewModel.HasErrors);
            Assert.Equal(new[] { "A name is needed." }, viewModel.GetErrors(nameof(ProjectViewModel.Name)).Cast<string>());
            Assert.Equal(new[] { "From 1 to 10." }, viewModel.GetErrors(nameof(ProjectViewModel.Priority)).Cast<string>());

            viewModel.Name = "Brochure";
            viewModel.Priority = 3;
            // Validating again once both values are valid leaves no errors, so the errors from the
            // earlier run are replaced, not added to.
            Assert.True(viewModel.Validate());
            Assert.False(viewModel.HasErrors);

            viewModel.Name = null;
            viewModel.Validate();
            // ClearErrors drops the error Validate just recorded for the null Name.
            viewModel.ClearErrors();
            Assert.False(viewModel.HasErrors);
        }
    }
}
