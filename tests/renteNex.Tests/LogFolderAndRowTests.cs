/*
 * Covers renteNex logging, folders and data-row helpers. The tests cover per-channel log files
 * with timed steps, writing when the log folder is gone, the application folder layout, date
 * formats and row copy helpers. Log text is read back by file name through Z4Log.ReadToText, so
 * the checks depend on the naming seen here: name.number_.txt for a numbered channel, name_.txt
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Xunit;

namespace renteNex.Tests
{
    [Collection("renteNex")]
    public class LogFolderAndRowTests
    {
        [Fact]
        public void LogPerRunAndTimedSteps()
        {
            var ch = new LogChannel("t22", null, 1);
            Z4Timer.Start2(ch, "step {0}", "A");
            Z4Log.Write(ch, "hello {0}", 5);
            Z4Timer.Stop2(ch);

            Assert.StartsWith(ZalnoRel.GetExeDir() + @"Log\", Z4Log.GetLogDir());
            Assert.Equal("t22.1_.txt", Z4Log.GetFileNameByLogChannel(ch));
            string log = Z4Log.ReadToText("t22.1_.txt");
            // Start2 writes a \x1 marker and the nesting depth before its text; Stop2 writes a \x3
            // marker with a completion suffix.
            Assert.Contains("\x1" + "0-step A\r\n", log);
            Assert.Contains("hello 5\r\n", log);
            Assert.Contains("\x3" + "0-step A완료 :", log);
        }

        [Fact]
        public void TryLinesRunOnAndUnpairedStopThrows()
        {
            var ch = new LogChannel("t22try");
            Z4Log.Write(ch, "try connect ");
            Z4Log.Write(ch, "ok");
            // The second write runs on from the first line after a bracketed time stamp, instead
            // of starting a new line.
            Assert.Matches(@"try connect \[\d\d:\d\d:\d\d-\d{3}\]ok\r\n", Z4Log.ReadToText("t22try_.txt"));
            // Stop2 on a channel that had no Start2 throws NullReferenceException.
            Assert.Throws<NullReferenceException>(() => Z4Timer.Stop2(new LogChannel("never-started")));
        }

        // A log folder that is gone makes the write fail: that failure is logged once, not endlessly.
        [Fact]
        public void WriteAfterTheLogFolderIsGoneReturns()
        {
            string dir = Z4Log.GetLogDir();
            // The folder is removed with its contents; finally recreates it so later tests can
            // log.
            Directory.Delete(dir, true);
            try
            {
                Z4Log.Write("gone {0}", 1);
                // Write returns without recreating the folder.
                Assert.False(Directory.Exists(dir));
            }
            finally { Directory.CreateDirectory(dir); }
        }

        [Fact]
        public void AppFolders()
        {
            string exe = ZalnoRel.GetExeDir();
            Assert.Equal(exe + @"Data\", ZalnoRel.GetData2Dir());
            Assert.Equal(exe + @"AppData\config\", ZalnoRel.GetConfigDir());
            // The config folder is saved and restored in finally, because ModifyConfigDir changes
            // shared static state.
            string config = ZalnoRel.m_strConfigDir;
            try
            {
                // ModifyConfigDir appends a subfolder to the config folder and creates it.
                ZalnoRel.ModifyConfigDir("u1");
                Assert.Equal(config + @"u1\", ZalnoRel.GetConfigDir());
                Assert.True(Directory.Exists(ZalnoRel.GetConfigDir()));
            }
            finally
            {
                ZalnoRel.m_strConfigDir = config;
            }
            Assert.True(Directory.Exists(ZalnoRel.GetResourceStyleDir()));
        }

        [Fact]
        public void RowsDatesSharedInstancesAndTimedMessages()
        {
            var when = new DateTime(2013, 5, 9, 13, 24, 15);
            Assert.Equal("201305-09132415", pelvazaUtility.DateFormat(when, pelvazaUtility.e_GDP.NS_15D));
            Assert.Equal("2013-05-09 13:24:15", pelvazaUtility.DateFormat(when, pelvazaUtility.e_GDP.TR_14D));
            // GetDatePoint(-1, true) gives the last second of yesterday: today minus one day, plus
            // 86399 seconds.
            Assert.Equal(DateTime.Today.AddDays(-1).AddSeconds(86399), pelvazaUtility.GetDatePoint(-1, true));

            var dt = new DataTable();
            dt.Columns.Add("N", typeof(int));
            dt.Columns.Add("S", typeof(string));
            dt.Columns.Add("C_E_KIND", typeof(string));
            dt.Columns.Add("C_D_SYS", typeof(DateTime));
            DataRow row = dt.Rows.Add();
            // The defaults are 0 for int, an empty string, NONE for the C_E_KIND column and DBNull
            // for the date.
            pelvazaUtility.DataRowSetDefault(row);
            Assert.Equal(new object[] { 0, "", "NONE", DBNull.Value }, row.ItemArray);
            pelvazaUtility.DataRowSetSysTime(row);
            Assert.IsType<DateTime>(row["C_D_SYS"]);

            // Default returns one cached instance per type.
            Assert.Same(DefaultGeneric<List<int>>.Default, DefaultGeneric<List<int>>.Default);

            var ch = new LogChannel("t29");
            // LogWrite with no timer running writes nothing.
            Z4Timer.LogWrite(ch, "lost");
            Z4Timer.Start2(ch, "outer");
            Z4Timer.Start2(ch, "inner");
            // Inside a timer the line is prefixed with + and the depth, which is 1 here for the
            // inner step.
            Z4Timer.LogWrite(ch, "msg {0}", 1);
            Z4Timer.Stop2(ch);
            Z4Timer.Stop2(ch);
            string log = Z4Log.ReadToText("t29_.txt");
            Assert.DoesNotContain("lost", log);
            Assert.Contains(" +1-msg 1\r\n", log);
            Assert.Contains(" \x3" + "1-inner완료 :", log);
        }

        [Fact]
        public void RowCopiesSkipReadOnlyExcludedAndEmptyCells()
        {
            var dt = new DataTable();
            dt.Columns.Add("A", typeof(string));
            dt.Columns.Add("B", typeof(string));
            dt.Columns.Add("R", typeof(int)).ReadOnly = true;
            DataRow src = dt.Rows.Add("a", "", 1);
            DataRow dst = dt.Rows.Add("x", "y", 2);
            // CopyNotNull skips the empty B and the read-only R, so only A is copied: x,y,2
            // becomes a,y,2.
            pelvazaUtility.DataRowCopyNotNull(dst, src);
            Assert.Equal(new object[] { "a", "y", 2 }, dst.ItemArray);
            // CopyValue copies every column except the named A and the read-only R, so B becomes
            // empty.
            pelvazaUtility.DataRowCopyValue(dst, src, "A");
            Assert.Equal(new object[] { "a", "", 2 }, dst.ItemArray);
            dt.AcceptChanges();
            dt.Rows[1].Delete();
            // After AcceptChanges the second row is deleted, so only the live row comes back, set
            // to Added.
            DataRow[] added = pelvazaUtility.DataTableToLiberRowAndSetAdded(dt);
            Assert.Equal(DataRowState.Added, Assert.Single(added).RowState);

            // MinValue stands for an unset date and gives a fixed Korean text instead of a
            // formatted date.
            Assert.Equal("정해지지 않았습니다.", pelvazaUtility.DateFormat(DateTime.MinValue, pelvazaUtility.e_GDP.NH_08D));
        }
    }
}
