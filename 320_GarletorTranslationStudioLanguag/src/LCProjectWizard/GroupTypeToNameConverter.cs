/*
 * WPF value converter that turns a WorkflowAssigneeType into a localized display name from
 * StringResources, for one-way bindings. Null input, values of any other type, and enum values
 * with no matching case all yield null. Converting back is not supported and throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard
{
    public class GroupTypeToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            if (value is WorkflowAssigneeType workflowAssigneeType)
            {
                switch (workflowAssigneeType)
                {
                    case WorkflowAssigneeType.accountUser:
                        return StringResources.WorkflowTask_AssigneeType_AccountUser;
                    case WorkflowAssigneeType.group:
                        return StringResources.WorkflowTask_AssigneeType_Group;
                    case WorkflowAssigneeType.vendorOrderTemplate:
                        return StringResources.WorkflowTask_AssigneeType_VendorOrderTemplate;
                    case WorkflowAssigneeType.projectCreator:
                        return StringResources.WorkflowTask_AssigneeType_ProjectCreator;
                    // Catches enum members not listed above and integers cast to the enum that
                    // match no defined member; both give null, as a non-enum value does.
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Only one-way use works: a two-way binding that pushes a value back from the target ends
        /// here and throws NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
