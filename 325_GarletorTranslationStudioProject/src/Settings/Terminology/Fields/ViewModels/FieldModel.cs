/*
 * Models one node of a tri-state checkbox tree of terminology fields. A node joins its parent's
 * Fields when Parent is set, so the tree is built by constructing each child with its parent. Once
 * the tree exists, InitializeIsChecked derives the parent states from the leaves without raising
 * change notifications. After that, the IsChecked setter pushes a value down to enabled
 * descendants and recomputes the ancestors upward. Nodes whose IsEnabled is false are left out in
 * both directions, and a parent whose enabled children disagree becomes null.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels
{
    public class FieldModel : ViewModelBase
    {
        private FieldModel _parent;
        private bool? _isChecked;
        public ObservableCollection<FieldModel> Fields { get; internal set; } = new ObservableCollection<FieldModel>();

        public FieldModel(string displayLabel, FieldModel parent)
        {
            DisplayLabel = displayLabel;
            Parent = parent;
            UpdateIsChecked(null);
        }

        internal FieldModel Parent
        {
            get => _parent;
            set
            {
                _parent = value;
                // Each assignment appends this node to the new parent's Fields, so assigning a
                // parent twice lists the node twice.
                _parent?.Fields.Add(this);
            }
        }

        public string DisplayLabel { get; set; }
        /// <summary>
        /// A base node counts as enabled only when it has children, so a childless base node is
        /// skipped by every aggregation.
        /// </summary>
        public virtual bool IsEnabled => Fields?.Any() ?? false;

        public bool? IsChecked
        {
            get => _isChecked;
            set
            {
                // Order matters here. The node's own value is stored first, then its descendants
                // are overwritten, and only then do the ancestors recompute from children that are
                // already updated.
                UpdateIsChecked(value, true);
                UpdateSubNodes(value);
                Parent?.UpdateParents();
            }
        }

        protected void UpdateIsChecked(bool? value, bool launchEvent = false)
        {
            // An unchanged value returns early, so no change notification fires for it.
            if (IsChecked == value)
            {
                return;
            }

            _isChecked = value;

            if (launchEvent)
            {
                RaisePropertyChanged(nameof(IsChecked));
            }
        }

        internal void InitializeIsChecked()
        {
            InitializeIsChecked(this);
        }

        /// <summary>
        /// Returns the derived state of the subtree. Leaves keep their own value. One indeterminate
        /// enabled child makes the whole chain indeterminate; the remaining siblings are still initialized.
        /// </summary>
        private static bool? InitializeIsChecked(FieldModel model)
        {
            if (!model.Fields.Any())
            {
                return model.IsChecked;
            }

            // Both flags start true, and any child that disagrees clears them. Children true and
            // true give true; true and false give null; an enabled child that is null forces null.
            // With no enabled children both flags stay true, so the node becomes true.
            var checkedCount = true;
            var uncheckedCount = true;

            foreach (var submodel in model.Fields)
            {
                if (!submodel.IsEnabled)
                {
                    continue;
                }

                var value = InitializeIsChecked(submodel);
                if (value == null)
                {
                    submodel.UpdateIsChecked(null);
                    checkedCount = false;
                    uncheckedCount = false;
                    continue;
                }

                checkedCount &= value.Value;
                uncheckedCount &= !value.Value;
            }

            model.UpdateIsChecked(checkedCount ? true : uncheckedCount ? false : null);
            return model.IsChecked;
        }

        private void UpdateSubNodes(bool? isChecked)
        {
            if (Fields == null || !Fields.Any())
            {
                return;
            }

            foreach (var model in Fields)
            {
                if (!model.IsEnabled)
                {
                    continue;
                }

                model.UpdateIsChecked(isChecked, true);
                model.UpdateSubNodes(isChecked);
            }
        }

        private void UpdateParents()
        {
            var checkedCount = true;
            var uncheckedCount = true;

            foreach (var model in Fields)
            {
                if (!model.IsEnabled)
                {
                    continue;
                }

                // One null child makes this node and every ancestor null, without looking at the
                // remaining children.
                if (model.IsChecked == null)
                {
                    UpdateIsChecked(null, true);
                    Parent?.SetCheckedAsUnknown();
                    return;
                }

                checkedCount &= model.IsChecked.Value;
                uncheckedCount &= !model.IsChecked.Value;
            }

            UpdateIsChecked(checkedCount ? true : uncheckedCount ? false : null, true);
            Parent?.UpdateParents();
        }

        private void SetCheckedAsUnknown()
        {
            UpdateIsChecked(null, true);
            Parent?.SetCheckedAsUnknown();
        }

        internal void ResetToDefaults()
        {
            // Unlike the IsChecked setter, a reset sets every node to false, enabled or not, and
            // raises a notification for each change.
            UpdateIsChecked(false, true);

            if (Fields == null || !Fields.Any())
            {
                return;
            }

            foreach (var model in Fields)
            {
                model.ResetToDefaults();
            }
        }
    }
}
