/*
 * Calls each web method of the served example over SOAP and checks the answers against the
 * example's data and configuration. The helpers build request XML, call GetSummaryResults with a
 * fixed session id and resource id, and read the uid of each result. Results are cached under the
 * query_uid, so each test gives its own uid unless it is testing that cache.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Gateway.WebServiceToolkitVersion2.Tests
{
    /// <summary>
    /// Each job through the served example, called over SOAP as the gateway calls it.
    /// </summary>
    [Collection("Served example")]
    public class ServiceTests
    {
        private readonly ServedExample _service;

        public ServiceTests(ServedExample service)
        {
            _service = service;
        }

        /// <summary>
        /// The query_uid is read as the search GUID, the key under which GetSummaryResults caches a
        /// search's results.
        /// </summary>
        private static string Request(string queryUid, string query)
        {
            return "<request><query query_uid=\"" + queryUid + "\">" + query + "</query></request>";
        }

        private static string FreeText(string queryUid, string what)
        {
            return Request(queryUid, "<what><freetext_what>" + what + "</freetext_what></what>");
        }

        private string Summary(string request, int firstRecord, int lastRecord, int usertype = 0)
        {
            // The session_id written back comes from the results table's SessionID property, and
            // the first test expects it to equal the query uid rather than s1.
            return _service.Call("GetSummaryResults", "sessionID", "s1", "usertype", usertype, "searchString", request,
                "firstRecord", firstRecord, "lastRecord", lastRecord, "resourceID", 42);
        }

        private static string[] Uids(string resultsXml)
        {
            return XDocument.Parse(resultsXml).Root.Elements("result").Select(r => (string)r.Element("uid")).ToArray();
        }

        [Fact]
        public void FreeTextSearch_GivesTheMatchingRecordsWithThePageDetails()
        {
            // Asking for 0 to 9 when three records match gives last_record 2, because the range is
            // clamped to the last index.
            XElement results = XDocument.Parse(Summary(FreeText("free-text", "church"), 0, 9)).Root;

            Assert.Equal("Example Historic Environment Record", (string)results.Element("site_name"));
            Assert.Equal("free-text", (string)results.Element("session_id"));
            Assert.Equal("summary.xsl", (string)results.Element("stylesheet"));
            Assert.Equal("2", (string)results.Element("stylesheet_version"));
            Assert.Equal("0", (string)results.Element("first_record"));
            Assert.Equal("2", (string)results.Element("last_record"));
            Assert.Equal("3", (string)results.Element("record_count"));
            Assert.Equal("3", (string)results.Element("total_records"));
            Assert.Equal(new[] { "MON1", "MON2", "MON7" }, Uids(results.ToString()));
        }

        [Fact]
        public void ThesaurusTerm_GivesTheRecordsOfItsChildTerms()
        {
            // usertype 1 selects the application stylesheet, and the MT1 term expands to its child
            // terms, which match four records.
            string religious = Summary(Request("thesaurus",
                "<what><thesaurus_items><item uid=\"MT1\" value=\"Religious\" /></thesaurus_items></what>"), 0, 9, 1);
            Assert.Equal(new[] { "MON1", "MON2", "MON3", "MON4" }, Uids(religious));
            Assert.Equal("application.xsl", (string)XDocument.Parse(religious).Root.Element("stylesheet"));

            // The All Monument Types uid matches all seven records.
            string all = Summary(Request("thesaurus-all",
                "<what><thesaurus_items><item uid=\"All Monument Types\" value=\"All\" /></thesaurus_items></what>"), 0, 9);
            Assert.Equal(new[] { "MON1", "MON2", "MON3", "MON4", "MON5", "MON6", "MON7" }, Uids(all));

            // An unknown uid adds no terms, so only MT5's record remains.
            string unknown = Summary(Request("thesaurus-unknown", "<what><thesaurus_items><item uid=\"MT99\" value=\"None\" />"
                + "<item uid=\"MT5\" value=\"Defence\" /></thesaurus_items></what>"), 0, 9);
            Assert.Equal(new[] { "MON5" }, Uids(unknown));
        }

        [Fact]
        public void GridrefWithRange_GivesTheRecordsInsideTheBoxOnly()
        {
            // The twelve digits split into easting 430000 and northing 430000, and range 1000
            // gives the box 429000 to 431000 on both axes.
            string results = Summary(Request("spatial",
                "<where><spatial><gridref>430000430000</gridref><range>1000</range></spatial></where>"), 0, 9);
            Assert.Equal(new[] { "MON1", "MON2", "MON3", "MON6" }, Uids(results));
        }

        [Fact]
        public void Paging_GivesTheAskedSliceAndAnErrorPastTheLastRecord()
        {
            // Records 1 to 2 of the three church matches are the second and third ones.
            XElement page = XDocument.Parse(Summary(FreeText("paging", "church"), 1, 2)).Root;
            Assert.Equal(new[] { "MON2", "MON7" }, Uids(page.ToString()));
            Assert.Equal("1", (string)page.Element("first_record"));
            Assert.Equal("3", (string)page.Element("total_records"));

            // The second call reuses the paging uid and its cached results, and first record 3
            // lies past the last index, 2.
            Assert.Equal("<Error>No Records in selected range</Error>", Summary(FreeText("paging", "church"), 3, 9));
        }

        [Fact]
        public void SameQueryUid_GivesTheCachedResults()
        {
            Summary(FreeText("cached", "church"), 0, 9);
            // The abbey search shares the cached uid, so the church results come back.
            Assert.Equal(new[] { "MON1", "MON2", "MON7" }, Uids(Summary(FreeText("cached", "abbey"), 0, 9)));
        }

        [Fact]
        public void GetFullSingle_GivesTheRecordOrAnError()
        {
            XElement record = XDocument.Parse(_service.Call("GetFullSingle", "uid", "MON4", "resourceID", 42)).Root;
            // The element values follow the record's column order.
            Assert.Equal(new[] { "MON4", "Abbey Ruins", "MT4", "427000", "468000", "Ruined Cistercian abbey." },
                record.Elements().Select(e => e.Value).ToArray());

            Assert.Equal("<Error>No record found with uid MON99</Error>",
                _service.Call("GetFullSingle", "uid", "MON99", "resourceID", 42));
        }

        [Fact]
        public void GetTopRecords_GivesTheFirstRecords()
        {
            // Two records means range 0 to 1, and an empty query matches every record, in uid
            // order.
            string top = _service.Call("GetTopRecords", "sessionID", "s1", "userType", 0,
                "searchString", Request("top", ""), "numberOfRecords", 2, "resourceID", 42);
            Assert.Equal(new[] { "MON1", "MON2" }, Uids(top));
        }

        [Fact]
        public void StylesheetsAndResourceId_AreTheConfiguredOnes()
        {
            string data = Path.Combine(_service.ExampleFolder, "App_Data");
            // The stylesheets are compared with the files in the example's App_Data folder.
            Assert.Equal(File.ReadAllText(Path.Combine(data, "summary.xsl")), _service.Call("GetSummaryResultsXSLT"));
            Assert.Equal(File.ReadAllText(Path.Combine(data, "application.xsl")), _service.Call("GetApplicationResultsXSLT"));
            Assert.Equal(File.ReadAllText(Path.Combine(data, "single.xsl")), _service.Call("GetSingleRecordXSLT"));
            // The resource id comes from configuration, since GetWebServiceResourceID takes no
            // argument.
            Assert.Equal("42", _service.Call("GetWebServiceResourceID"));
        }

        [Fact]
        public void UnparsableRequest_GivesTheErrorDocument()
        {
            Assert.Equal("<Error>The search request could not be read.</Error>", Summary("<request><query", 0, 9));
        }
    }
}
