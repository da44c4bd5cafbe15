using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical
{
	public class ExcelUtil
	{
        /// <summary>
        /// Gets the position of new object to be added in the list.
        /// This position is calculated as per the cell coordinates.
        /// Hence, the shapes are going to be sorted as with the priority 
        /// of cells coordinates with right,top to bottum,left 
        /// </summary>
        /// <param name="objectList">The object list.</param>
        /// <param name="newObject">The new object.</param>
        /// <returns></returns>
        public static int GetPositionAsPerTopRightBottomLeftByCol(ArrayList objectList, BaseShapeWrapper newObject)
        {
            int position = 0;
            if (objectList == null)
            {
                return position;
            }

            for (position = 0; position <= objectList.Count - 1; position++)
            {
                BaseShapeWrapper shapeWrapper = (BaseShapeWrapper)(objectList[position]);
                // compare the Right-Axis
                if (shapeWrapper.XRightAxis < newObject.XRightAxis)
                {
                    return position;
                }
                else if (shapeWrapper.XRightAxis == newObject.XRightAxis)
                {   // if the right-axis match, then compare the left-axis 
                    if (shapeWrapper.YLeftAxis > newObject.YLeftAxis)
                    {
                        return position;
                    }
                }
            }
            return position;
        }

        /// <summary>
        /// Gets the position of new object to be added in the list.
        /// This position is calculated as per the cell coordinates.
        /// Hence, the shapes are going to be sorted as with the priority 
        /// of cells coordinates with top,right to left,bottum 
        /// </summary>
        /// <param name="objectList">The object list.</param>
        /// <param name="newObject">The new object.</param>
        /// <returns></returns>
        public static int GetPositionAsPerTopRightBottomLeftByRow(ArrayList objectList, BaseShapeWrapper newObject)
        {
            int position = 0;
            if (objectList == null)
            {
                return position;
            }

            for (position = 0; position <= objectList.Count - 1; position++)
            {
                BaseShapeWrapper shapeWrapper = (BaseShapeWrapper)(objectList[position]);
                // compare the top
                if (shapeWrapper.YLeftAxis > newObject.YLeftAxis)
                {
                    return position;
                }
                else if (shapeWrapper.YLeftAxis == newObject.YLeftAxis)
                {   // if the top match, then compare the right-axis 
                    if (shapeWrapper.XRightAxis < newObject.XRightAxis)
                    {
                        return position;
                    }
                }
            }
            return position;
        }

        /// <summary>
        /// Gets the position of new object to be added in the list.
        /// This position is calculated as per the cell cordinates.
        /// Hence, the shapes are going to be sorted as with the priority of
        /// cells coordinates with top,left to bottum,right 
        /// </summary>
        /// <param name="objectList">The object list.</param>
        /// <param name="newObject">The new object.</param>
        /// <returns></returns>
        public static int GetPositionAsPerTopLeftBottomRightByRow(ArrayList objectList, BaseShapeWrapper newObject)
        {
            int position = 0;
            if (objectList == null)
            {
                return position;
            }

            for (position = 0; position <= objectList.Count - 1; position++)
            {
                BaseShapeWrapper shapeWrapper = (BaseShapeWrapper)(objectList[position]);
                // compare the top
                if (shapeWrapper.YLeftAxis > newObject.YLeftAxis)
                {
                    return position;
                }
                else if (shapeWrapper.YLeftAxis == newObject.YLeftAxis)
                {   // if the top match, then compare the left-axis 
                    if (shapeWrapper.XLeftAxis > newObject.XLeftAxis)
                    {
                        return position;
                    }
                }
            }
            return position;
        }

        /// <summary>
        /// Gets the position of new object to be added in the list.
        /// This position is calculated as per the cell coordinates.
        /// Hence, the shapes are going to be sorted  as with the priority of 
        /// cells coordinates with left,top to right,bottum 
        /// </summary>
        /// <param name="objectList">The object list.</param>
        /// <param name="newObject">The new object.</param>
        /// <returns></returns>
        public static int GetPositionAsPerTopLeftBottomRightByCol(ArrayList objectList, BaseShapeWrapper newObject)
        {
            int position = 0;
            if (objectList == null)
            {
                return position;
            }

            for (position = 0; position <= objectList.Count - 1; position++)
            {
                BaseShapeWrapper shapeWrapper = (BaseShapeWrapper)(objectList[position]);
                // compare the Left-Axis
                if (shapeWrapper.XLeftAxis > newObject.XLeftAxis)
                {
                    return position;
                }
                else if (shapeWrapper.XLeftAxis == newObject.XLeftAxis)
                {   // if the left-axis match, then compare the top 
                    if (shapeWrapper.YLeftAxis > newObject.YLeftAxis)
                    {
                        return position;
                    }
                }
            }
            return position;
        }
    }
}
