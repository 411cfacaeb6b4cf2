/*
 * Tests z4xml file and string serialization, dictionaries stored as a key file and a value file,
 * and z4STDTUtility's compact DataTable string. A relative file name resolves into the Data2
 * folder, while a rooted path is used as given. Failed reads return a default value unless the
 * e_Z4ExControl flag for that kind of failure is passed; with the flag they throw z4exResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace renteNex.Tests
{
    [Collection("renteNex")]
    public class XmlTests
    {
        [Fact]
        public void XmlFileStringAndDictionary()
        {
            var list = new List<string> { "a", "b" };
            z4xml.XmlSerializeToFile("t24.xml", list);
            Assert.True(File.Exists(ZalnoRel.GetData2Dir() + "t24.xml"));
            Assert.Equal(list, z4xml.XmlDeSerializeFromFile<List<string>>("t24.xml"));
            Assert.Equal(list, z4xml.XmlDeSerializeFromString<List<string>>(z4xml.XmlSerializeToString(list)));

            var dic = new Dictionary<string, int> { { "x", 1 }, { "y", 2 } };
            // The dictionary is written as the pair <name>_key.xml and <name>_val.xml, as the
            // unpaired-files test shows.
            z4xml.XmlSerializeToFileForDic(dic, "t24d");
            var back = new Dictionary<string, int> { { "old", 9 } };
            // Reading clears the target first, so the old entry is gone and the result equals dic.
            z4xml.XmlDeSerializeFromFileForDic(back, "t24d");
            Assert.Equal(dic, back);
        }

        [Fact]
        public void RootedPathAndFailuresPerExControl()
        {
            string abs = Path.Combine(Path.GetTempPath(), "rn-t24-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                z4xml.XmlSerializeToFile(abs, 7);
                Assert.Equal(7, z4xml.XmlDeSerializeFromFile<int>(abs));

                File.WriteAllText(abs, "<int>7");
                // With no flag, truncated XML gives default(int), which is 0.
                Assert.Equal(0, z4xml.XmlDeSerializeFromFile<int>(abs));
                var ex = Assert.Throws<z4exResult>(() => z4xml.XmlDeSerializeFromFile<int>(abs, e_Z4ExControl.XmlException));
                Assert.True(ex.IsEqualErrorCodeValue(e_se.XmlDocError));

                // This XML is well formed but has the wrong root, so the error code differs from
                // the truncated case.
                File.WriteAllText(abs, "<other />");
                ex = Assert.Throws<z4exResult>(() => z4xml.XmlDeSerializeFromFile<int>(abs, e_Z4ExControl.XmlException));
                Assert.True(ex.IsEqualErrorCodeValue(e_se.XmlToInstance));

                File.Delete(abs);
                // The XmlException flag does not cover a missing file, so null is returned. Only
                // FileNotFound makes the read throw.
                Assert.Null(z4xml.XmlDeSerializeFromFile<List<string>>(abs, e_Z4ExControl.XmlException));
                ex = Assert.Throws<z4exResult>(() => z4xml.XmlDeSerializeFromFile<List<string>>(abs, e_Z4ExControl.FileNotFound));
                Assert.Equal("파일 " + abs + "의 로딩에 실패 했습니다.\r\n[code:renteNex.e_se.CantLoadFile]", ex.R_ErrorMessage);
            }
            finally
            {
                // File.Delete does not throw when the file is already gone.
                File.Delete(abs);
            }
        }

        [Fact]
        public void UnpairedFilesAndBadOrEmptyStringsGiveNothing()
        {
            z4xml.XmlSerializeToFile("t24u_key.xml", new List<string> { "x", "y" });
            z4xml.XmlSerializeToFile("t24u_val.xml", new List<int> { 1 });
            var dic = new Dictionary<string, int> { { "old", 9 } };
            // Two keys and one value do not pair up, so the dictionary is emptied and nothing is
            // added. A missing pair has the same result.
            z4xml.XmlDeSerializeFromFileForDic(dic, "t24u");
            Assert.Empty(dic);
            z4xml.XmlDeSerializeFromFileForDic(dic, "t24-none");
            Assert.Empty(dic);
            // Malformed XML and null input both give null.
            Assert.Null(z4xml.XmlDeSerializeFromString<List<string>>("<ArrayOfString>"));
            Assert.Null(z4xml.XmlDeSerializeFromString<List<string>>(null));
            Assert.Empty(z4STDTUtility.DeSerializeToDataTable<DataTable>("").Columns);
        }

        [Fact]
        public void DataTableCompactStringRoundTrip()
        {
            var dt = new DataTable("T25");
            dt.Columns.Add("I", typeof(int));
            dt.Columns.Add("S", typeof(string));
            dt.Columns.Add("D", typeof(DateTime));
            dt.Columns.Add("M", typeof(decimal));
            dt.Columns.Add("B", typeof(bool));
            var when = new DateTime(2013, 5, 9, 13, 24, 15);
            // Row one has a text containing '|' and row two mixes DBNull with an empty text. The
            // round trip must keep every cell apart, and ItemArray compares cell by cell.
            dt.Rows.Add(1, "a|b", when, 1.5m, true);
            dt.Rows.Add(DBNull.Value, "", DBNull.Value, DBNull.Value, DBNull.Value);
            dt.Rows.Add(3, DBNull.Value, when, 0m, false);

            DataTable back = z4STDTUtility.GetDataTable(z4STDTUtility.SerializeToString(dt));

            Assert.Equal("T25", back.TableName);
            // The column types come back as well as the values.
            Assert.Equal(typeof(DateTime), back.Columns["D"].DataType);
            Assert.Equal(3, back.Rows.Count);
            for (int i = 0; i < 3; i++)
                Assert.Equal(dt.Rows[i].ItemArray, back.Rows[i].ItemArray);
        }

        [Fact]
        public void GuidAndTimeSpanCellsRoundTrip()
        {
            var dt = new DataTable("T25o");
            dt.Columns.Add("G", typeof(Guid));
            dt.Columns.Add("T", typeof(TimeSpan));
            var g = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
            dt.Rows.Add(g, TimeSpan.FromMinutes(90));
            DataTable back = z4STDTUtility.GetDataTable(z4STDTUtility.SerializeToString(dt));
            Assert.Equal(new object[] { g, TimeSpan.FromMinutes(90) }, back.Rows[0].ItemArray);
        }

        [Fact]
        public void ReadingIntoATableWithoutTheColumnsIsRefused()
        {
            var rv = z4exResult.Create("Job25");
            var dt = new DataTable("T25v");
            dt.Columns.Add("I", typeof(int));
            dt.Rows.Add(7);
            rv.AddTable(dt);
            // Before, such a read added empty rows for ever: wait a bounded time.
            Task<DataTable> plain = Task.Run(() => rv.GetTable<DataTable>(0));
            Assert.True(((IAsyncResult)plain).AsyncWaitHandle.WaitOne(5000));
            // plain.Exception is an AggregateException, so the error thrown by the read is its
            // inner exception.
            Assert.Equal("no column-I", plain.Exception.InnerException.Message);
            var target = new DataTable();
            target.Columns.Add("I", typeof(int));
            // GetTableOnInst fills a table the caller prepared with the needed column.
            rv.GetTableOnInst(target, 0);
            Assert.Equal(7, target.Rows[0]["I"]);
        }
    }
}
