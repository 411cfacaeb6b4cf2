/*
 * Calls the zalveren utility library directly and checks exact outputs: command-line switches,
 * setup XML styles, HTTP parameter and multipart builders, several HTML readers and cleaners,
 * DataTable builders and row helpers, string scanners, XML and SOAP files, HTTP and FTP transfers
 * to local servers, dates, base64 and credential encryption. Calls that could fail to return run
 * inside Task.Run and race a 10-second delay, so a stuck call fails its test instead of blocking
 * the run. Files go beside the exe or into the Data folder through ZalnoRel paths, or into
 * Env.TempDir.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using renteNex;
using Xunit;
using GDP = zalveren.Z4Utility.e_GDP;

namespace zalveren.Tests
{
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Env.Init runs before every one.
        /// </summary>
        public JobTests() { Env.Init(); }

        // "/key:value" switches split at the first ':', keys in any case, a bare switch has "".
        [Fact]
        public void CommandLineSwitchesAreParsedAndQueried()
        {
            // The empty string among the arguments is passed as well, and the parse must still
            // succeed.
            Z4CommandLine.Parse(new[] { "/Setup:c:\\s.xml", "jwtest", "", "/StartPosX:30" });
            Assert.Equal("c:\\s.xml", Z4CommandLine.GetValue(eCL.setup));
            Assert.True(Z4CommandLine.IsExist(eCL.jwtest));
            Assert.Equal("", Z4CommandLine.GetValue(eCL.jwtest));
            // The stored value is "30", yet a check against "3" succeeds, and the key matches in
            // upper case.
            Assert.True(Z4CommandLine.IsExist("STARTPOSX", "3"));
            Assert.False(Z4CommandLine.IsExist("none"));
            // An unknown key gives "" rather than null.
            Assert.Equal("", Z4CommandLine.GetValue("none"));
        }

        // The template setup.xml is written beside the exe and its keys read back.
        [Fact]
        public void StyleKeysComeFromSetupXml()
        {
            // SaveDefault writes the template into the exe folder, which is where the next line
            // looks for it.
            z4Stylist2.SaveDefault("z4t_setup.xml");
            string file = ZalnoRel.GetExeDir() + "z4t_setup.xml";
            Assert.True(File.Exists(file));
            z4Stylist2.LoadIni(file);
            File.Delete(file);
            // In the template, this key's value is the key's own name, while EZ4S_ZZ_END reads as
            // "".
            Assert.Equal("EZ4S_TITLE", z4Stylist2.GetString(e_Z4STYLIST2.EZ4S_TITLE));
            Assert.Equal("", z4Stylist2.GetString(e_Z4STYLIST2.EZ4S_ZZ_END));
            // Once the file is deleted, loading it throws.
            Assert.ThrowsAny<Exception>(() => z4Stylist2.LoadIni(file));
        }

        // Query strings, multipart and JSON bodies.
        [Fact]
        public void HttpBodiesAndQueryStrings()
        {
            // The constructor takes alternating names and values.
            var p = new Z4HttpParameterMgr4("id", "kim", "name", "가 나");
            // Form encoding turns the space into '+', uses lowercase hex, and ends every pair with
            // '&', including the last.
            Assert.Equal("id=kim&name=%ea%b0%80+%eb%82%98&", p.GetUrlEncodedParams(Encoding.UTF8));
            // Path encoding writes the space as %20 and escapes '&' and '=' inside values.
            Assert.Equal("q=a%26b%3dc&n=%ea%b0%80%20%eb%82%98&", new Z4HttpParameterMgr4("q", "a&b=c", "n", "가 나").GetUrlPathEncodedParams());
            p.SetParam("id", "lee", false);
            // The percent bytes here are read by the parser itself, not as UTF-8; "bad" has no
            // '=', and "y=a=b" leaves y unset.
            p.AddByString("x=%B0%A1&bad&y=a=b", false);
            Assert.Equal("가", p.GetValue("x"));
            Assert.Null(p.GetValue("y"));
            // The JSON keeps insertion order, shows id's updated value, and writes the text
            // unescaped.
            Assert.Equal("{\"id\":\"lee\",\"name\":\"가 나\",\"x\":\"가\"}", Encoding.UTF8.GetString(p.GetJson(Encoding.UTF8)));

            string gif = Path.Combine(Env.TempDir(), "a.gif");
            File.WriteAllText(gif, "GIF");
            var d = Z4HttpPostData.CreateByString("a=%B0%A1&b=2");
            Assert.Equal("가", d.GetValue("a"));
            // Passing true makes the value a file path whose contents go into the body.
            d.AddParam("f", gif, true);
            string body = Encoding.UTF8.GetString(d.GetMultipartData(Encoding.UTF8));
            // The part names the full path as filename, and a .gif gets the image/gif type.
            Assert.Contains("name=\"f\"; filename=\"" + gif + "\"\r\nContent-Type: image/gif\r\n\r\nGIF\r\n", body);
            // The boundary is a fixed string, so the body's start and end can be compared exactly.
            Assert.EndsWith("-----------------------------7d81671e51057--\r\n", body);
            Assert.StartsWith("-----------------------------7d81671e51057\r\n", body);

            d.FromJson("{\"k\":\"v\",\"n\":\"2\"}");
            d.SetJsonParam("k", "w");
            // Only k and n appear, so the parameters added earlier are not part of the JSON.
            Assert.Equal("{\"k\":\"w\",\"n\":\"2\"}", d.ToJson());
        }

        // Input values through each HTML reader, and tag removal.
        [Fact]
        public void HtmlIsParsedAndCleaned()
        {
            string html = "<html><body><form><input type=\"text\" name=\"q\" value=\"abc\"><input name='p' value='x y'></form></body></html>";
            Assert.Equal("abc", z4htmlSimple.GetInputValue("q", ref html));
            Assert.Equal("x y", z4htmlSimple.GetInputValue("p", ref html));
            // The three HTML readers must agree on the same input value.
            Assert.Equal("abc", z4Html2.ParseImdiate(html).GetElementByName("q").Value);
            Assert.Equal("abc", z4html3.CreateByString(html).GetInputValue("q", 0));
            string ad = "<div><a href=\"http://www.auction.co.kr/x\">ad</a><b>keep</b><img src=\"http://x.11st.co.kr/a.gif\"></div>";
            new Z4Html().RemoveAllUnnecessaryElement(ref ad, "G");
            // The anchor is removed together with its text, while the img stays and only part of
            // its src host is cut out.
            Assert.Equal("<div><b>keep</b><img src=\"http://xco.kr/a.gif\"></div>", ad);
            string gallery = "<p>a<iframe src=\"http://www.synelin.co.kr/gallery/1\"></iframe>b</p>";
            new Z4Html().RemoveAllSynelinSource_(ref gallery);
            // The iframe is dropped and the text on either side joins up.
            Assert.Equal("<p>ab</p>", gallery);
            // The <br/> is removed without adding a space.
            Assert.Equal("ab c", Z4Utility.RemoveHTMLTAG("<b>a</b>b <br/>c"));
        }

        // A script whose body holds a '<' and a lone blocked frame go whole; two blocked texts leave one tag;
        // a comment left open keeps the text.
        [Fact]
        public void UnnecessaryElementsAreRemovedWhole()
        {
            string js = "<script>if (n<2) location.href = \"http://www.auction.co.kr/a\";</script><b>keep</b>";
            new Z4Html().RemoveAllUnnecessaryElement(ref js, "G");
            // The '<' inside the script body does not end the element early.
            Assert.Equal("<b>keep</b>", js);
            string frame = "<iframe src=\"http://www.auction.co.kr/x\"></iframe>";
            new Z4Html().RemoveAllUnnecessaryElement(ref frame, "G");
            Assert.Equal("", frame);
            string img = "<img src=\"http://www.11st.co.kr/a.gif\" alt=\"플레이오토\">";
            new Z4Html().RemoveAllUnnecessaryElement(ref img, "G");
            // The img stays, but its src loses part of the host and its alt text becomes empty.
            Assert.Equal("<img src=\"http://wwwco.kr/a.gif\" alt=\"\">", img);
            string[] open = { "<b>keep</b><!-- note", "<b>keep</b><!- note" };
            foreach (string o in open)
            {
                string kept = o;
                new Z4Html().RemoveAllUnnecessaryElement(ref kept, "G");
                // An unterminated comment in either form leaves the input exactly as it was.
                Assert.Equal(o, kept);
            }
        }

        // Elements are found by their name, and a reused parser finds a Synelin DIV by its id.
        [Fact]
        public void NamedElementsAndSynelinDivsOnAReusedParser()
        {
            var z = new Z4Html();
            z.Parser("<form><div id=\"zsr\"><input name=\"q\"></div></form>", true);
            // GetElement returns the element whose m_sTag keeps the whole tag as written.
            Assert.Equal("<input name=\"q\">", z.GetElement("q").m_sTag.m_strFullHtml);
            string s = "<p>a</p><div id=\"zgr\">b</div>";
            z.RemoveAllSynelinSource_(ref s);
            // Unlike the iframe above, only the div's tags go; its text "b" stays.
            Assert.Equal("<p>a</p>b", s);
        }

        [Fact]
        public async Task Html2ParseReturnsOnAnOrdinaryPage()
        {
            string page = string.Concat(Enumerable.Repeat("<p>text</p>", 12));
            Task t = Task.Run(() => z4Html2.Parse(page));
            // WhenAny returns whichever task finishes first, so Assert.Same fails if the delay
            // wins.
            Assert.Same(t, await Task.WhenAny(t, Task.Delay(10000)));
        }

        // Tables from JSON, a cell grid, tab text and an HTML table (Excel needs Jet OLEDB).
        [Fact]
        public void DataTablesFromJsonGridsTabTextAndHtml()
        {
            string json = "{\"list\":[{\"no\":\"1\",\"name\":\"kim\",\"cnt\":3},{\"no\":\"2\",\"name\":\"lee\",\"cnt\":4}],\"total\":\"2\"}";
            DataTable t = Z4Utility.MakeDataTableByJSON(ref json);
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("lee", t.Rows[1]["name"]);
            // The number 3 in the JSON comes back as the string "3".
            Assert.Equal("3", t.Rows[0]["cnt"]);

            DataTable g = Z4Utility.MakeDataTableByAuctionCellGrid("<Row><Cell>a</Cell><Cell>b</Cell></Row><Row><Cell>1</Cell><Cell>2</Cell></Row>");
            // The first Row gives the column names, so "b" is the second column.
            Assert.Equal("2", g.Rows[0]["b"]);

            DataTable tab = Z4Utility.MakeDataTableByExcelTab("a\tb\r\n1\t2\r\n");
            Assert.Equal("2", tab.Rows[0]["b"]);

            string page = "<table id=x><TR><TD>h1<BR>x</TD><TD>h2</TD></TR><TR><TD>v1</TD><TD>v2</TD></TR></table>";
            DataTable h = Z4Utility.MakeDataTableByHTMLTable("<table id=x>", ref page);
            // Header text stops at <BR>, so "h1<BR>x" names the column "h1".
            Assert.Equal("v2", h.Rows[0]["h2"]);
            Assert.Equal("v1", h.Rows[0]["h1"]);
        }

        // HTML rows wider than their header: surplus cells are skipped, or kept in ex columns.
        [Fact]
        public void HtmlRowsWiderThanTheHeader()
        {
            var h = z4html3.CreateByString("<table id=h><tr><th>a</th><th>b</th></tr></table><table id=d><tr><td>1</td><td>2</td><td>3</td></tr></table>");
            // With false, the third data cell has no header and is dropped, leaving "2" in column
            // 1.
            Assert.Equal("2", h.MakeDataTable("id=h", "id=d", false).Rows[0][1]);
            var g = z4html3.CreateByString("<table><tr><th>a</th><th>b</th></tr><tr><td>1</td><td>2</td><td>3</td><td>4</td><td>5</td></tr><tr><td>6</td><td>7</td><td>8</td></tr></table>");
            DataTable t = g.MakeDataTable(null, 0, null, true, "td");
            // The widest row has 5 cells, so 2 header columns plus 3 ex columns make 5; the
            // three-cell row still fills column 1 with "7".
            Assert.Equal(5, t.Columns.Count);
            Assert.Equal("7", t.Rows[1][1]);
            Assert.Equal("3", t.Rows[0]["ex0"]);
        }

        // DataRow defaults and typed writes, string cutting.
        [Fact]
        public void DataRowAndStringHelpers()
        {
            var t = new DataTable();
            t.Columns.Add("s", typeof(string));
            t.Columns.Add("A_E_B", typeof(string));
            t.Columns.Add("n", typeof(int));
            t.Columns.Add("d", typeof(DateTime));
            DataRow r = t.NewRow();
            // Defaults depend on the column: "" for the string column, "NONE" for A_E_B and 0 for
            // the int; the DateTime column is not checked.
            Z4Utility.DataRowSetDefault(r);
            Assert.Equal("", r["s"]);
            Assert.Equal("NONE", r["A_E_B"]);
            Assert.Equal(0, r["n"]);
            Z4Utility.DataRowSetByValue(r, t.Columns["s"], "a&amp;b");
            Z4Utility.DataRowSetByValue(r, t.Columns["n"], "-12");
            // The entity is decoded, the sign is kept, and "2013031211155427S" becomes 2013-03-12
            // 11:15:54 with the trailing characters ignored.
            Z4Utility.DataRowSetByValue(r, t.Columns["d"], "2013031211155427S");
            Assert.Equal("a&b", r["s"]);
            Assert.Equal(-12, Z4Utility.DataRowValueToInt(r, "n"));
            Assert.Equal(new DateTime(2013, 3, 12, 11, 15, 54), r["d"]);

            string s = "<a>1</a><a>2</a>";
            Assert.Equal("1", Z4Utility.GetStringBetweenDel(ref s, "<a>", "</a>"));
            // The first match is returned and removed from s through its closing tag.
            Assert.Equal("<a>2</a>", s);
            int pos = 0;
            // With a position index, the string is left unchanged.
            Assert.Equal("2", z4str.GetStrBetween(ref s, "<a>", "</a>", ref pos));
            // Mixed separators become '\', and the doubled separators between parts collapse into
            // one.
            Assert.Equal("c:\\a\\b", Z4Utility.FilePathCombine('\\', "c:\\a\\", "/b/"));
            // With true, the minus sign is kept and the non-digit text around the number is
            // ignored.
            Assert.Equal(-5, Z4Utility.GetNumberCheckMinus("x -5개", true));
        }

        [Fact]
        public async Task SurroundByCharReturnsANestedPair()
        {
            string s = "x{\"a\":{\"b\":1}}";
            // Position 1 is the outer '{', so the inner pair must be balanced and the result runs
            // to the final '}'.
            int pos = 1;
            Task<string> t = Task.Run(() => z4str.GetSurroundByChar(ref s, '{', '}', ref pos));
            Assert.Same(t, await Task.WhenAny(t, Task.Delay(10000)));
            Assert.Equal("{\"a\":{\"b\":1}}", await t);
        }

        // A short unquoted attribute at a tag's end, and a JSON separator found right at the limit.
        [Fact]
        public async Task HtmlAndJsonScansEndOnEdgeInput()
        {
            Assert.NotNull(z4Html2.ParseImdiate("<input name=q>"));
            string s = "\"a\",\"b\"";
            // The "\"," separator starts at index 2, equal to the limit passed, and the search
            // returns -1.
            Task<int> t = Task.Run(() => z4str.FindPosFirstAppearJSON(ref s, 0, 2, "\",", "\"]"));
            Assert.Same(t, await Task.WhenAny(t, Task.Delay(10000)));
            Assert.Equal(-1, await t);
        }

        [Fact]
        public void LongTextIsCutToTheColumnsMaxLength()
        {
            var t = new DataTable();
            DataColumn c = t.Columns.Add("s", typeof(string));
            c.MaxLength = 5;
            DataRow r = t.NewRow();
            Z4Utility.DataRowSetByValue(r, c, "abcdefgh");
            // Text longer than the column's MaxLength of 5 is cut to its first five characters.
            Assert.Equal("abcde", r["s"]);
        }

        // XML and SOAP files in the Data folder; a rooted name is used as given.
        [Fact]
        public void XmlAndSoapFilesInTheDataFolder()
        {
            var list = new List<string> { "a", "b" };
            Z4Utility.XmlSerializeToFile("z4t.xml", list);
            // A relative name is written under the Data folder.
            Assert.True(File.Exists(ZalnoRel.GetData2Dir() + "z4t.xml"));
            Assert.Equal(list, Z4Utility.XmlDeSerializeFromFile<List<string>>("z4t.xml"));
            // A missing file gives null rather than throwing.
            Assert.Null(Z4Utility.XmlDeSerializeFromFile<List<string>>("z4none.xml"));
            string abs = Path.Combine(Env.TempDir(), "abs.xml");
            Z4Utility.XmlSerializeToFile(abs, list);
            Assert.Equal(list, Z4Utility.XmlDeSerializeFromFile<List<string>>(abs));

            var nums = new List<int> { 1, 2 };
            Z4Utility.WriteListToXml("z4t.soap", ref nums);
            var back = new List<int> { 0 };
            Z4Utility.LoadListFormXml("z4t.soap", ref back);
            // Loading appends to the list passed in, so {0} becomes {0, 1, 2}.
            Assert.Equal(new[] { 0, 1, 2 }, back);
            Z4Utility.WriteClassToXml("z4c.soap", new ArrayList { "x", 3 });
            ArrayList obj = null;
            Z4Utility.LoadClassFromXml("z4c.soap", ref obj);
            // An ArrayList mixing a string and an int comes back equal.
            Assert.Equal(new ArrayList { "x", 3 }, obj);
        }

        // HTTP download from a local server; FTP upload and download through pyftpdlib; an upload to no server fails.
        [Fact]
        public void HttpAndFtpDownloadAndUpload()
        {
            using (var http = new HttpServer(Encoding.UTF8.GetBytes("hello")))
            using (var ftp = new FtpServer())
            {
                Assert.Equal("hello", Z4Utility.DownLoadFromUrlToString(http.Url + "a.txt"));
                Assert.Equal("hello", File.ReadAllText(Z4Utility.DownLoadToTempImage(http.Url + "p.gif", "7")));
                // A local path is returned as given, with nothing downloaded.
                Assert.Equal("c:\\local.gif", Z4Utility.DownLoadToTempImage("c:\\local.gif", "1"));

                string local = Path.Combine(Env.TempDir(), "up.txt");
                File.WriteAllText(local, "data");
                Z4Utility.UploadFileToUrl(ftp.Url + "up.txt", local);
                Assert.Equal("data", File.ReadAllText(Path.Combine(ftp.Dir, "up.txt")));
                // FreePort gives a port with nothing listening, so the upload throws WebException.
                Assert.Throws<System.Net.WebException>(() => Z4Utility.UploadFileToUrl("ftp://127.0.0.1:" + Env.FreePort() + "/up.txt", local));
                Z4Utility.DownloadFileFromUrl(ftp.Url + "up.txt", local + ".back");
                Assert.Equal("data", File.ReadAllText(local + ".back"));
                // DownLoadFromUrlToLog returns the path of the file it saved; for a missing remote
                // file, it and DownLoadFromUrlToString give null.
                Assert.Equal("data", File.ReadAllText(Z4Utility.DownLoadFromUrlToLog(ftp.Url + "up.txt")));
                Assert.Null(Z4Utility.DownLoadFromUrlToLog(ftp.Url + "none.txt"));
                Assert.Null(Z4Utility.DownLoadFromUrlToString(ftp.Url + "none.txt"));
            }
        }

        // Date formats and points, dates from text, base64 text.
        [Fact]
        public void DatesAndBase64Text()
        {
            var d = new DateTime(2008, 12, 12, 12, 42, 25);
            Assert.Equal("20081212124225", Z4Utility.DateFormat(d, GDP.NS_14D));
            // The 15-character form puts a '-' after the month: 200812-12124225.
            Assert.Equal("200812-12124225", Z4Utility.DateFormat(d, GDP.NS_15D));
            Assert.Equal("12/12 12:42", Z4Utility.DateFormat(d, GDP.NH_C1));
            // DateTime.MinValue gives fixed text instead of a date.
            Assert.Equal("정해지지 않았습니다.", Z4Utility.DateFormat(DateTime.MinValue, GDP.UH_10D));
            Assert.Equal(DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), Z4Utility.GetDatePoint(-1, GDP.UH_10D));
            // With true, the result is the end of the day two days ahead, 23:59:59.
            Assert.Equal(DateTime.Today.AddDays(2) + new TimeSpan(23, 59, 59), Z4Utility.GetDatePoint(2, true));
            // Surrounding spaces and the parentheses around the time are tolerated.
            Assert.Equal(new DateTime(2008, 1, 12, 1, 50, 10), Z4Utility.MakeDateFromString(" 2008-01-12 (01:50:10) "));
            Assert.Null(Z4Utility.MakeDateFromString("no date"));
            Assert.Equal("한글 abc", Z4Utility.GetFromBase64(Z4Utility.WriteToBase64("한글 abc")));
        }

        // Seller credentials encrypted with a market code decrypt only with the same code.
        [Fact]
        public void CredentialsEncryptAndDecryptWithAMarketCode()
        {
            var c = new CryptAPI();
            string enc = c.Encrypt("seller-pw", "seller-id", "A", 2, 256);
            Assert.NotEqual("seller-pw", enc);
            Assert.Equal("seller-pw", c.Decrypt(enc, "seller-id", "A", 2, 256));
            // Decrypting with another market code returns something other than the password,
            // without throwing.
            Assert.NotEqual("seller-pw", c.Decrypt(enc, "seller-id", "G", 2, 256));
            // Input that is not base64 gives "ERROR!" and leaves a message in ErrorMsg.
            Assert.Equal("ERROR!", c.Decrypt("not base64", "seller-id", "A", 2, 256));
            Assert.NotEqual("", c.ErrorMsg);
        }
    }
}
