/*
 * Checks how a twelve-digit grid reference splits into easting and northing, the box drawn around
 * it, and the exception thrown for other lengths.
 */
using System;
using Gateway.WebServiceToolkitVersion2;
using Xunit;

namespace Gateway.WebServiceToolkitVersion2.Tests
{
    /// <summary>
    /// Grid references and the box around them.
    /// </summary>
    public class SpatialHelperTests
    {
        [Fact]
        public void TwelveDigitGridref_GivesTheBoxAroundIt()
        {
            int easting;
            int northing;
            // The first six digits give the easting and the last six give the northing.
            SpatialHelper.SpiltTwelveDigitGridref("123456654321", out easting, out northing);
            Assert.Equal(123456, easting);
            Assert.Equal(654321, northing);

            // The box reaches the range each way: 123456 - 500 = 122956 west and 123456 + 500 =
            // 123956 east.
            Boundaries box = SpatialHelper.GetRadiusValues(easting, northing, 500);
            Assert.Equal(122956, box.West);
            Assert.Equal(123956, box.East);
            Assert.Equal(653821, box.South);
            Assert.Equal(654821, box.North);
        }

        [Fact]
        public void GridrefOfAnotherLength_Throws()
        {
            int easting;
            int northing;
            Assert.Throws<Exception>(() => SpatialHelper.SpiltTwelveDigitGridref("1234567890", out easting, out northing));
        }
    }
}
