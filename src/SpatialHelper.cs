using System;

namespace Gateway.WebServiceToolkitVersion2
{
    /// <summary>
    /// A static class that provides methods to help when performing spatial searches.
    /// </summary>
    public static class SpatialHelper
    {
        /// <summary>
        /// Takes a twelve digit gridref and splits
        /// it into its seperate easting, northing.
        /// </summary>
        /// <param name="twelveDigitRef">Accepts an OS 12 digit grid ref</param>
        /// <param name="easting">The easting value of the 12 digit reference</param>
        /// <param name="northing">The northing value of the 12 digit reference</param>
        public static void SpiltTwelveDigitGridref(string twelveDigitRef, 
            out int easting, out int northing)
            
        {
            // Only the length is checked, so a non-digit character makes int.Parse throw. Example:
            // 412345287654 gives easting 412345 and northing 287654.
            if (twelveDigitRef.Length != 12)
            {
                throw new Exception("Twelve digit grid reference excected.");
            }
            easting = int.Parse(twelveDigitRef.Substring(0, 6));
            northing = int.Parse(twelveDigitRef.Substring(6, 6));
        }
        /// <summary>
        /// This method takes a centre point (for a circle) and a radius
        /// (in meters) and returns a set of bounderies for processing
        /// database searches!
        /// </summary>
        public static Boundaries GetRadiusValues(int easting, int northing, int radius)
        {
            Boundaries boundariesToSet = new Boundaries();
            // The result is a square, not a circle: each edge lies radius from the centre.
            // Example: 400000, 200000 with radius 500 gives West 399500, East 400500, North
            // 200500, South 199500.
            boundariesToSet.West = easting-radius;
            boundariesToSet.East = easting+radius;
            boundariesToSet.North = northing + radius;
            boundariesToSet.South = northing - radius;
            return boundariesToSet;           
        }
    }
}
