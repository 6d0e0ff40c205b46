/*
 * Checks the paging rule of LimitResults against a five-row table holding 0 to 4. Limit returns
 * the page's values and, through its out arguments, the range as LimitResults left it after
 * adjusting the ref copies.
 */
using System;
using System.Data;
using System.Linq;
using Gateway.WebServiceToolkitVersion2.Example;
using Xunit;

namespace Gateway.WebServiceToolkitVersion2.Tests
{
    /// <summary>
    /// The paging rule, through the example's SearchHandler.
    /// </summary>
    public class LimitResultsTests
    {
        private static int[] Limit(int firstRecord, int lastRecord, out int first, out int last)
        {
            DataTable results = new DataTable();
            results.Columns.Add("n", typeof(int));
            for (int i = 0; i < 5; i++)
            {
                results.Rows.Add(i);
            }
            first = firstRecord;
            last = lastRecord;
            DataTable page = new ExampleSearchHandler().LimitResults(results, ref first, ref last);
            return page.Rows.Cast<DataRow>().Select(r => (int)r["n"]).ToArray();
        }

        [Fact]
        public void LimitResults_SortsAndClampsTheRangeOrThrows()
        {
            int first;
            int last;
            // A reversed range is swapped, so 3 to 1 becomes 1 to 3.
            Assert.Equal(new[] { 1, 2, 3 }, Limit(3, 1, out first, out last));
            Assert.Equal(1, first);
            Assert.Equal(3, last);

            // A last record past the end is clamped to the last index, 4.
            Assert.Equal(new[] { 3, 4 }, Limit(3, 10, out first, out last));
            Assert.Equal(4, last);

            // A negative first record is raised to 0.
            Assert.Equal(new[] { 0, 1 }, Limit(-2, 1, out first, out last));
            Assert.Equal(0, first);

            // A range lying wholly past the end or wholly below zero throws.
            Assert.Throws<ArgumentException>(() => Limit(5, 9, out first, out last));
            Assert.Throws<ArgumentException>(() => Limit(-3, -1, out first, out last));
        }
    }
}
