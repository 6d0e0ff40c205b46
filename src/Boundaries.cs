namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// Represents a simple geographical box
    /// </summary>
    public struct Boundaries
    {
        /// <summary>
        /// All four edges are plain ints in the same unit as the easting and northing given to
        /// SpatialHelper.GetRadiusValues. As a struct it is copied on assignment, so setting a
        /// property on a copy leaves the original unchanged.
        /// </summary>
        private int _north;
        private int _east;
        private int _south;
        private int _west;
        /// <summary>
        /// Used to specify the most northerly value
        /// </summary>
        public int North
        {
            get { return _north; }
            set { _north = value; }
        }
        /// <summary>
        /// Used to specify the most southerly value
        /// </summary>
        public int South
        {
            get { return _south; }
            set { _south = value; }
        }
        /// <summary>
        /// Used to specify the most easterly value
        /// </summary>
        public int East
        {
            get { return _east; }
            set { _east = value; }
        }
        /// <summary>
        /// Used to specify the most westerly value
        /// </summary>
        public int West
        {
            get { return _west; }
            set { _west = value; }
        }

    }
}
