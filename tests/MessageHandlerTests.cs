/*
 * Checks MessageHandler in process: reading one search request that sets every element, the null
 * answer for XML that cannot be parsed, and the error document. xUnit builds a new instance for
 * each test, so the constructor and Dispose set and clear a current HttpContext around every test.
 */
using System;
using System.IO;
using System.Web;
using Gateway.WebServiceToolkitVersion2;
using Xunit;

namespace Gateway.WebServiceToolkitVersion2.Tests
{
    /// <summary>
    /// Reading search requests and writing error documents, in process.
    /// </summary>
    public class MessageHandlerTests : IDisposable
    {
        public MessageHandlerTests()
        {
            // The context has an empty file name and query, a localhost URL and a response that
            // discards its output.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        [Fact]
        public void ParseSearchString_ReadsEveryElement()
        {
            SearchMessage message = MessageHandler.ParseSearchString(
                "<request><query query_uid=\"abc-123\">" +
                "<where><county>King's Lynn</county><district>Mid Devon</district><parish>Crediton</parish>" +
                "<freetext_where>Old Town</freetext_where><spatial><gridref>sx123456789012</gridref>" +
                "<osgridref>st12</osgridref><latitude>50.7n</latitude><longitude>3.5w</longitude><range>500</range></spatial></where>" +
                "<what><freetext_what>o'brien &amp; sons</freetext_what><thesaurus_items>" +
                "<item uid=\"MT1\" value=\"Religious\" /><item uid=\"MT6\" value=\"Castle\" /></thesaurus_items></what>" +
                "<when><year_from year=\"500\" adbc=\"bc\" /><year_to year=\"1,200\" adbc=\"ad\" /><period>Tudor (1483-1603)</period></when>" +
                "<who><surname>smith</surname></who>" +
                "<other><record_types>monuments</record_types><google_search><search_element>stone circle</search_element>" +
                "<search_type>all</search_type></google_search></other></query></request>");

            // The query_uid attribute becomes the search GUID, which is the key that results are
            // cached under.
            Assert.Equal("abc-123", message.SearchGUID);
            // Apostrophes are doubled and written as the &#39; entity, and the county keeps its
            // case.
            Assert.Equal("King&#39;&#39;s Lynn", message.WhereCounty);
            Assert.Equal("Mid Devon", message.WhereDistrict);
            Assert.Equal("Crediton", message.WhereParish);
            Assert.Equal("Old Town", message.Where);
            // Grid references, coordinates, free text and surname are upper-cased, and the range
            // stays as given.
            Assert.Equal("SX123456789012", message.WhereGridRef);
            Assert.Equal("ST12", message.WhereOsGridRef);
            Assert.Equal("50.7N", message.WhereLatitude);
            Assert.Equal("3.5W", message.WhereLongitude);
            Assert.Equal("500", message.WhereRange);
            // The &amp; is read from the XML as an ampersand and comes back encoded as &amp;
            // again.
            Assert.Equal("O&#39;&#39;BRIEN &amp; SONS", message.What);
            Assert.Equal(2, message.WhatThesaurusItems.Count);
            // Each thesaurus item's uid becomes its Text and its value becomes its Value.
            Assert.Equal("MT1", message.WhatThesaurusItems[0].Text);
            Assert.Equal("Religious", message.WhatThesaurusItems[0].Value);
            Assert.Equal("MT6", message.WhatThesaurusItems[1].Text);
            Assert.Equal("Castle", message.WhatThesaurusItems[1].Value);
            Assert.Equal(SearchDate.BC, message.WhenYearFrom.DateType);
            Assert.Equal("500", message.WhenYearFrom.Year);
            Assert.Equal(SearchDate.AD, message.WhenYearTo.DateType);
            // The year stays a string, comma included.
            Assert.Equal("1,200", message.WhenYearTo.Year);
            // The period is matched from text that also carries its dates.
            Assert.Equal(PeriodType.Tudor, message.WhenPeriod);
            Assert.Equal("SMITH", message.WhoSurname);
            // The record type monuments gives RecordTypes.None, and the google search element
            // keeps its case.
            Assert.Equal(RecordTypes.None, message.RecordTypes);
            Assert.Equal("stone circle", message.GoogleStyleSearch);
            Assert.Equal(GoogleSearchTypes.All, message.GoogleType);
        }

        [Fact]
        public void ParseSearchString_GivesNullForUnparsableXml()
        {
            Assert.Null(MessageHandler.ParseSearchString("<request><query"));
        }

        [Fact]
        public void GetErrorDocument_HoldsTheText()
        {
            Assert.Equal("<Error>No Records in selected range</Error>",
                MessageHandler.GetErrorDocument("No Records in selected range").OuterXml);
        }
    }
}
