using System;
using System.Collections;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.ShapeOrder
{
    /// <summary>
    /// Plain mutable point used for the rotation math; the default constructor leaves both values
    /// at zero until they are set.
    /// </summary>
    class Coordinate
    {
        double m_x;
        double m_y;

        public Coordinate() { }

        public Coordinate(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double x
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public double y
        {
            get { return m_y; }
            set { m_y = value; }
        }
    }


    public class ShapeOrderUtil
    {
        /// <summary>
        /// Returns the index at which newObject goes so the list stays in row order from the top
        /// left: smaller Y first, then smaller X on the same Y. The list must already be in this
        /// order. A null or empty list gives 0, and an object that sorts after every entry gives
        /// Count.
        /// </summary>
        public static int GetPositionAsPerTopLeftBottomRightByRow(ArrayList objectList, IShapeLocation newObject)
        {
            int indexOfNewObjectInPPT = 0;
            if (objectList == null)
            {
                return indexOfNewObjectInPPT;
            }
            int lengthOfList = objectList.Count - 1;

            for (indexOfNewObjectInPPT = 0; indexOfNewObjectInPPT <= lengthOfList; indexOfNewObjectInPPT++)
            {
                IShapeLocation objectInPPT = (IShapeLocation)objectList[indexOfNewObjectInPPT];
                double x1, y1, x2, y2;
                GetCoordinateAsPerTopLeftBottomRightByRow(objectInPPT, out x1, out y1);
                // The new object's reference point does not change inside the loop, yet it is
                // computed again on every pass.
                GetCoordinateAsPerTopLeftBottomRightByRow(newObject, out x2, out y2);

                //Check the X,Y locations of the shape as per the default rule
                if (y1 > y2)
                {
                    return indexOfNewObjectInPPT;
                }
                // A new object with exactly the same point as an entry goes after it, so equal
                // shapes keep their insertion order. The equality test is exact, so a difference
                // of a tiny fraction still counts as a different row.
                if ((y1 == y2) && (x1 > x2))
                {
                    return indexOfNewObjectInPPT;
                }
            }

            return indexOfNewObjectInPPT;
        }

        /// <summary>
        /// GetPositionAsPerTopRightBottomLeftByRow finds the appropriate index of shape inserted in the list 
        /// as per row order with origin point at the top right of the shape
        /// </summary>
        /// <param name="objectList">Shape list in whihc we need to insert or find the shape</param>
        /// <param name="newObject">New shape which shape index we need to find</param>
        /// <returns>Index of shape in the shape list</returns>
        public static int GetPositionAsPerTopRightBottomLeftByRow(ArrayList objectList, IShapeLocation newObject)
        {
            //Default location will be at the starting of the list
            int indexOfNewObjectInPPT = 0;

            //Check the List is null or not
            if (objectList == null)
            {
                return indexOfNewObjectInPPT;
            }
            int lengthOfList = objectList.Count - 1;

            //Iterate the list of previous elememnts
            for (indexOfNewObjectInPPT = 0; indexOfNewObjectInPPT <= lengthOfList; indexOfNewObjectInPPT++)
            {
                IShapeLocation objectInPPT = (IShapeLocation)objectList[indexOfNewObjectInPPT];

                double x1, y1, x2, y2;

                GetCoordinateAsPerTopRightBottomLeftByRow(objectInPPT, out x1, out y1);
                GetCoordinateAsPerTopRightBottomLeftByRow(newObject, out x2, out y2);

                //Check the X,Y locations of the shape as per the default rule
                if (y1 > y2)
                {
                    return indexOfNewObjectInPPT;
                }
                // In this mode the X test is reversed: on the same Y, the larger X goes first, so
                // rows read from right to left.
                if (y1 == y2 && x1 < x2)
                {
                    return indexOfNewObjectInPPT;
                }
            }

            return indexOfNewObjectInPPT;
        }

        /// <summary>
        /// GetPositionAsPerTopLeftBottomRightByCol finds the appropriate index of shape inserted in the list
        /// as per column order with origin point at the top left of the shape
        /// </summary>
        /// <param name="objectList">Shape list in whihc we need to insert or find the shape</param>
        /// <param name="newObject">New shape which shape index we need to find</param>
        /// <returns>Index of shape in the shape list</returns>
        public static int GetPositionAsPerTopLeftBottomRightByCol(ArrayList objectList, IShapeLocation newObject)
        {
            //Default location will be at the starting of the list
            int indexOfNewObjectInPPT = 0;

            //Check the List is null or not
            if (objectList == null)
            {
                return indexOfNewObjectInPPT;
            }
            int lengthOfList = objectList.Count - 1;

            //Iterate the list of previous elememnts
            for (indexOfNewObjectInPPT = 0; indexOfNewObjectInPPT <= lengthOfList; indexOfNewObjectInPPT++)
            {
                IShapeLocation objectInPPT = (IShapeLocation)objectList[indexOfNewObjectInPPT];
                double x1, y1, x2, y2;
                GetCoordinateAsPerTopLeftBottomRightByCol(objectInPPT, out x1, out y1);
                GetCoordinateAsPerTopLeftBottomRightByCol(newObject, out x2, out y2);

                //Check the X,Y locations of the shape as per the default rule
                if (x1 > x2)
                {
                    return indexOfNewObjectInPPT;
                }
                if ((x1 == x2) && (y1 > y2))
                {
                    return indexOfNewObjectInPPT;
                }
            }

            return indexOfNewObjectInPPT;
        }

        /// <summary>
        /// GetPositionAsPerTopRightBottomLeftByCol finds the appropriate index of shape inserted in the list 
        /// as per column order with origin point at the top right of the shape
        /// </summary>
        /// <param name="objectList">Shape list in whihc we need to insert or find the shape</param>
        /// <param name="newObject">New shape which shape index we need to find</param>
        /// <returns>Index of shape in the shape list</returns>
        public static int GetPositionAsPerTopRightBottomLeftByCol(ArrayList objectList, IShapeLocation newObject)
        {
            //Default location will be at the starting of the list
            int indexOfNewObjectInPPT = 0;

            //Check the List is null or not
            if (objectList == null)
            {
                return indexOfNewObjectInPPT;
            }
            int lengthOfList = objectList.Count - 1;

            //Iterate the list of previous elememnts
            for (indexOfNewObjectInPPT = 0; indexOfNewObjectInPPT <= lengthOfList; indexOfNewObjectInPPT++)
            {
                IShapeLocation objectInPPT = (IShapeLocation)objectList[indexOfNewObjectInPPT];
                double x1, y1, x2, y2;
                GetCoordinateAsPerTopRightBottomLeftByCol(objectInPPT, out x1, out y1);
                GetCoordinateAsPerTopRightBottomLeftByCol(newObject, out x2, out y2);

                //Check the X,Y locations of the shape as per the default rule
                if (x1 < x2)
                {
                    return indexOfNewObjectInPPT;
                }
                if ((x1 == x2) && (y1 > y2))
                {
                    return indexOfNewObjectInPPT;
                }
            }

            return indexOfNewObjectInPPT;
        }

        /// <summary>
        /// Finds the corner used for ordering. Unrotated shapes use (X1, Y1) directly. Otherwise
        /// one corner of the box is picked by quadrant and rotated about the box centre. Angles at
        /// or above 360, or below 0, match no branch and keep the default corner (x1, y1) while
        /// still rotating it.
        /// </summary>
        static void GetCoordinateAsPerTopLeftBottomRightByRow(IShapeLocation PPTObjectWrapper, out double XCoordinate, out double YCoordinate)
        {
            double degreeOfRotation = PPTObjectWrapper.DegreeOfRotation;

            if (0 == degreeOfRotation)
            {
                XCoordinate = PPTObjectWrapper.X1Coordinate;
                YCoordinate = PPTObjectWrapper.Y1Coordinate;
                return;
            }

            double x1 = PPTObjectWrapper.X1Coordinate;
            double y1 = PPTObjectWrapper.Y1Coordinate;
            double x2 = PPTObjectWrapper.X2Coordinate;
            double y2 = PPTObjectWrapper.Y2Coordinate;
            Coordinate PointA = new Coordinate(x1, y1);
            Coordinate PointB = new Coordinate((x1 + x2) / 2, (y1 + y2) / 2);

            // The quadrant bounds differ from the TopRight and Col variants, where 90, 180, 270
            // and 360 fall in the lower range. Changing these bounds moves which corner is used at
            // exact right angles.
            if (0 < degreeOfRotation && degreeOfRotation < 90)
            {
                PointA = new Coordinate(x1, y1);
            }
            else if (degreeOfRotation == 90 || (90 < degreeOfRotation && degreeOfRotation < 180))
            {
                PointA = new Coordinate(x1, y2);
            }
            else if (degreeOfRotation == 180 || (180 < degreeOfRotation && degreeOfRotation < 270))
            {
                PointA = new Coordinate(x2, y2);
            }
            else if (degreeOfRotation == 270 || (270 < degreeOfRotation && degreeOfRotation < 360))
            {
                PointA = new Coordinate(x2, y1);
            }

            Coordinate PointC = getPointC(PointA, PointB, degreeOfRotation);

            XCoordinate = PointC.x;
            YCoordinate = PointC.y;
        }

        /// <summary>
        /// Same scheme as the row variant, but unrotated shapes use the top right corner (X2, Y1).
        /// </summary>
        static void GetCoordinateAsPerTopRightBottomLeftByRow(IShapeLocation PPTObjectWrapper, out double XCoordinate, out double YCoordinate)
        {
            double degreeOfRotation = PPTObjectWrapper.DegreeOfRotation;

            if (0 == degreeOfRotation)
            {
                XCoordinate = PPTObjectWrapper.X2Coordinate;
                YCoordinate = PPTObjectWrapper.Y1Coordinate;
                return;
            }

            double x1 = PPTObjectWrapper.X1Coordinate;
            double y1 = PPTObjectWrapper.Y1Coordinate;
            double x2 = PPTObjectWrapper.X2Coordinate;
            double y2 = PPTObjectWrapper.Y2Coordinate;

            Coordinate PointA = new Coordinate(x1, y1);
            Coordinate PointB = new Coordinate((x1 + x2) / 2, (y1 + y2) / 2);

            if (0 < degreeOfRotation && degreeOfRotation <= 90)
            {
                PointA = new Coordinate(x1, y1);
            }
            else if (90 < degreeOfRotation && degreeOfRotation <= 180)
            {
                PointA = new Coordinate(x1, y2);
            }
            else if (180 < degreeOfRotation && degreeOfRotation <= 270)
            {
                PointA = new Coordinate(x2, y2);
            }
            else if (degreeOfRotation == 270 || (270 < degreeOfRotation && degreeOfRotation <= 360))
            {
                PointA = new Coordinate(x2, y1);
            }
            Coordinate PointC = getPointC(PointA, PointB, degreeOfRotation);

            XCoordinate = PointC.x;
            YCoordinate = PointC.y;
        }

        /// <summary>
        /// For column order the corner picked for each quadrant is shifted one step from the row
        /// variant, for example (x1, y2) for angles from just above 0 to 90.
        /// </summary>
        static void GetCoordinateAsPerTopLeftBottomRightByCol(IShapeLocation PPTObjectWrapper, out double XCoordinate, out double YCoordinate)
        {
            double degreeOfRotation = PPTObjectWrapper.DegreeOfRotation;

            if (0 == degreeOfRotation)
            {
                XCoordinate = PPTObjectWrapper.X1Coordinate;
                YCoordinate = PPTObjectWrapper.Y1Coordinate;
                return;
            }

            double x1 = PPTObjectWrapper.X1Coordinate;
            double y1 = PPTObjectWrapper.Y1Coordinate;
            double x2 = PPTObjectWrapper.X2Coordinate;
            double y2 = PPTObjectWrapper.Y2Coordinate;

            Coordinate PointA = new Coordinate(x1, y1);
            Coordinate PointB = new Coordinate((x1 + x2) / 2, (y1 + y2) / 2);

            if (0 < degreeOfRotation && degreeOfRotation <= 90)
            {
                PointA = new Coordinate(x1, y2);
            }
            else if (90 < degreeOfRotation && degreeOfRotation <= 180)
            {
                PointA = new Coordinate(x2, y2);
            }
            else if (180 < degreeOfRotation && degreeOfRotation <= 270)
            {
                PointA = new Coordinate(x2, y1);
            }
            else if (degreeOfRotation == 270 || (270 < degreeOfRotation && degreeOfRotation <= 360))
            {
                PointA = new Coordinate(x1, y1);
            }

            Coordinate PointC = getPointC(PointA, PointB, degreeOfRotation);

            XCoordinate = PointC.x;
            YCoordinate = PointC.y;
        }

        /// <summary>
        /// Corner choice for right to left columns. This variant uses the strict upper bounds
        /// (&lt;90, &lt;180, &lt;270, &lt;360), like the first row variant.
        /// </summary>
        static void GetCoordinateAsPerTopRightBottomLeftByCol(IShapeLocation PPTObjectWrapper, out double XCoordinate, out double YCoordinate)
        {
            double degreeOfRotation = PPTObjectWrapper.DegreeOfRotation;

            if (0 == degreeOfRotation)
            {
                XCoordinate = PPTObjectWrapper.X2Coordinate;
                YCoordinate = PPTObjectWrapper.Y1Coordinate;
                return;
            }

            double x1 = PPTObjectWrapper.X1Coordinate;
            double y1 = PPTObjectWrapper.Y1Coordinate;
            double x2 = PPTObjectWrapper.X2Coordinate;
            double y2 = PPTObjectWrapper.Y2Coordinate;

            Coordinate PointA = new Coordinate(x1, y1);
            Coordinate PointB = new Coordinate((x1 + x2) / 2, (y1 + y2) / 2);

            if (0 < degreeOfRotation && degreeOfRotation < 90)
            {
                PointA = new Coordinate(x2, y1);
            }
            else if (degreeOfRotation == 90 || (90 < degreeOfRotation && degreeOfRotation < 180))
            {
                PointA = new Coordinate(x1, y1);
            }
            else if (degreeOfRotation == 180 || (180 < degreeOfRotation && degreeOfRotation < 270))
            {
                PointA = new Coordinate(x1, y2);
            }
            else if (degreeOfRotation == 270 || (270 < degreeOfRotation && degreeOfRotation < 360))
            {
                PointA = new Coordinate(x2, y2);
            }

            Coordinate PointC = getPointC(PointA, PointB, degreeOfRotation);

            XCoordinate = PointC.x;
            YCoordinate = PointC.y;
        }

        /// <summary>
        /// Rotates PointA about PointB by the given number of degrees. For example, A = (0,0), B =
        /// (1,1) and 90 degrees give cos = 0 and sin = 1, so C = (-(0-1)+1, (0-1)+1) = (2,0).
        /// Because cos(90 degrees) is not exactly 0 in floating point, the results can carry tiny
        /// errors, and those errors can break the exact equality tests above.
        /// </summary>
        static Coordinate getPointC(Coordinate PointA, Coordinate PointB, double degreeOfRotation)
        {
            double sin = Math.Sin(degreeOfRotation * Math.PI / 180);
            double cos = Math.Cos(degreeOfRotation * Math.PI / 180);

            Coordinate PointC = new Coordinate();

            PointC.x = cos * (PointA.x - PointB.x) - sin * (PointA.y - PointB.y) + PointB.x;
            PointC.y = sin * (PointA.x - PointB.x) + cos * (PointA.y - PointB.y) + PointB.y;

            return PointC;
        }
    }
}
