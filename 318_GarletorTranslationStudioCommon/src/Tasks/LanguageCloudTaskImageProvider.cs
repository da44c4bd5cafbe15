/*
 * Picks the status image for a file list row from the Language Cloud task currently attached to
 * that row's file item. The row's item is cast to a file item, and the status of its current cloud
 * task selects one of the images inherited from the base provider. The icon output is never filled
 * in here.
 */
using System.Drawing;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.Tasks
{
    /// <summary>
    /// Task image provider for Language Cloud tasks
    /// </summary>
    public class LanguageCloudTaskImageProvider : AbstractTaskImageProvider
    {
        public override void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
        {
            // Both outputs start as null, so a row with no cloud task, or with a status not
            // handled below, shows no image.
            image = null;
            icon = null;
            // This direct cast throws if the row's item is not a FileListItem.
            FileListItem fileItem = (FileListItem)row.Item;
            Garletor.ProjectApi.IScheduledTask task = fileItem.CurrentCloudTask;

            if (task != null)
            {
                switch (task.Status)
                {
                    case TaskStatus.Created:
                        {
                            // A created manual task shows as assigned, because it waits for a
                            // person to pick it up; any other created task already shows as
                            // started.
                            if (task is IManualTask)
                            {
                                image = AssignedImage;
                            }
                            else
                            {
                                image = StartedImage;
                            }
                            break;
                        }

                    case TaskStatus.InProgress:
                        {
                            image = StartedImage;
                            break;
                        }

                    case TaskStatus.Completed:
                        {
                            image = CompletedImage;
                            break;
                        }

                    case TaskStatus.Failed:
                        {
                            image = FailedImage;
                            break;
                        }

                    case TaskStatus.Skipped:
                        {
                            image = SkippedImage;
                            break;
                        }
                }
            }
        }
    }
}
