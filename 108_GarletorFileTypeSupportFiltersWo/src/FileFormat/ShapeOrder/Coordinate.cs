namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.ShapeOrder
{
    /// <summary> 
    /// Represents the coordinate values
    /// </summary>
	class Coordinate
    {
        /// <summary> 
        /// X value
        /// </summary>
        double m_x;

        /// <summary> 
        /// Gets or sets the X value
        /// </summary>
        public double x
        {
            // m_x has no initializer and defaults to 0.0 like m_y, so the parameterless
            // constructor gives (0, 0).
            get { return m_x; }
            set { m_x = value; }
        }

        /// <summary> 
        /// Y value
        /// </summary>
        double m_y = 0.0;

        /// <summary> 
        /// Gets or sets the Y value
        /// </summary>
        public double y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        /// <summary> 
        /// Creates a coordinate with zero values
        /// </summary>
        public Coordinate()
        {
        }

        /// <summary> 
        /// Creates a coordinate with the given values
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y value</param>
        public Coordinate(double x, double y)
        {
            // Assigns through the properties rather than the fields. Any logic later added to the
            // setters also runs here.
            this.x = x;
            this.y = y;
        }
    }
}
