/*
 * Drives the WinForms parts through Env.Modal, which finds each modal form as it appears, works
 * its controls and closes it. The tests cover the switch options dialog, z4AsyncStarter's
 * progress-dialog tasks and its running lock, the splash thread, the exception dialogs and the log
 * upload. Z4CommandLine, z4AsyncStarter and the static delegates and fields set here outlive each
 * test, so a test that sets them affects the tests after it. Disposing each test instance collects
 * and finalizes its closed forms.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using renteNex;
using Xunit;

namespace zalveren.Tests
{
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test triggers Env's one-time setup first.
        /// </summary>
        public FormTests() { Env.Init(); }

        // libgdiplus is not thread-safe: finalize the closed forms of one test before the next paints.
        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Polls every 50 ms. After about ten seconds it gives up and returns false, so a stuck
        /// form fails the assertion instead of hanging the run.
        /// </summary>
        static bool WaitFor(Func<bool> cond)
        {
            var sw = Stopwatch.StartNew();
            while (!cond()) { if (sw.ElapsedMilliseconds > 10000) return false; Thread.Sleep(50); }
            return true;
        }

        static bool SplashShown()
        {
            // Application.OpenForms includes forms from other threads, so the splash thread's form
            // is found here.
            return Application.OpenForms.OfType<z4SplashScreenG>().Any(f => f.IsHandleCreated && f.Visible && !f.IsClosed);
        }

        // The options dialog applies the choices to Z4CommandLine and saves them for LoadSetDefault.
        [Fact]
        public void SwitchOptionsDialogAppliesAndSavesTheChoices()
        {
            // The combo is found by its Tag and index 1 is chosen; the test expects index 1 to
            // stand for local. Clicking OK ends the dialog with OK.
            DialogResult r = Env.Modal<z4CommandLineView>(z4CommandLineView.Open, f =>
            {
                ((ComboBox)Env.Find(f, c => eCL.Svr.Equals(c.Tag))).SelectedIndex = 1;
                Env.Find(f, c => eCL.StartPosX.Equals(c.Tag)).Text = "40";
                ((Button)Env.Find(f, c => c.Name == "m_btnOK")).PerformClick();
            });
            Assert.Equal(DialogResult.OK, r);
            Assert.Equal(e_CL_SVR.local.ToString(), Z4CommandLine.GetValue(eCL.Svr));
            // The value is overwritten in memory, so LoadSetDefault must read the saved 40 to
            // pass.
            Z4CommandLine.Add(eCL.StartPosX, "0");
            Assert.True(Z4CommandLine.LoadSetDefault());
            Assert.Equal("40", Z4CommandLine.GetValue(eCL.StartPosX));
            Assert.Equal(e_CL_SVR.local, Z4CommandLine.GetValueT<e_CL_SVR>(eCL.Svr));
        }

        // The work runs on the pool with its parameters while the progress dialog shows its reports.
        [Fact]
        public void BackgroundTaskRunsBehindTheProgressDialog()
        {
            using (var caller = new Form())
            {
                // Open blocks until the work ends. The trailing 2 and 3 reach the work as its
                // object[] state, giving 2 + 3 = 5.
                z4async_EventArgs r = z4AsyncStarter.Open(
                    e_Z4AsyncStarterTypes.ManualProcessing1 | e_Z4AsyncStarterTypes.ProgressBar2 | e_Z4AsyncStarterTypes.Message_,
                    0, 100, caller,
                    (s, a) =>
                    {
                        object[] p = (object[])s;
                        for (int i = 1; i <= 3; i++) a.ReportProcessImp(i * 40, i * 10, "step {0}", i);
                        a.ResultObj = (int)p[0] + (int)p[1];
                    },
                    new[] { "title", "l1", "l2", "l3" }, 2, 3);
                Assert.Equal(5, r.ResultObj);
                Assert.False(r.RV.Error);
                // The running lock is released once Open returns.
                Assert.False(z4AsyncStarter.IsAleadyRunning);
            }
        }

        // A task whose work throws ends with an error result instead of ending the process.
        [Fact]
        public void BackgroundTaskThatThrowsReturnsAnErrorResult()
        {
            using (var caller = new Form())
            {
                // The exception thrown by the work is captured into r.RV, with its message as
                // ErrorDesc.
                z4async_EventArgs r = z4AsyncStarter.Open(
                    e_Z4AsyncStarterTypes.ManualProcessing1 | e_Z4AsyncStarterTypes.ProgressBar2 | e_Z4AsyncStarterTypes.Message_,
                    0, 100, caller, (s, a) => { throw new InvalidOperationException("boom"); },
                    new[] { "title", "l1", "l2", "l3" });
                Assert.True(r.RV.Error);
                Assert.Equal("boom", r.RV.ErrorDesc);
                Assert.False(z4AsyncStarter.IsAleadyRunning);
            }
        }

        [Fact]
        public void ManualCloseKeepsTheTaskLockUntilCloseProcessForm()
        {
            using (var caller = new Form())
            {
                // DummyOpen takes the lock without any work, and only CloseProcessForm releases
                // it.
                z4async_EventArgs a = z4AsyncStarter.DummyOpen(caller, new[] { "wait" });
                Assert.True(z4AsyncStarter.IsAleadyRunning);
                a.CloseProcessForm();
                Assert.False(z4AsyncStarter.IsAleadyRunning);
            }
        }

        // The splash runs on its own thread until Stop, or closes itself after its limit.
        [Fact]
        public void SplashShowsOnItsOwnThreadUntilStopped()
        {
            // A limit of 0 keeps the splash open until Stop.
            z4SplashScreenMgrG mgr = z4SplashScreenMgrG.Start("z4", "loading", "v1", 0);
            Assert.True(WaitFor(SplashShown));
            mgr.Stop();
            Assert.True(WaitFor(() => !SplashShown()));
        }

        [Fact]
        public void SplashClosesItselfAfterItsLimit()
        {
            // With a nonzero limit there is no Stop. The splash must close itself within WaitFor's
            // ten seconds.
            z4SplashScreenMgrG.Start("z4", "loading", "v1", 1);
            Assert.True(WaitFor(SplashShown));
            Assert.True(WaitFor(() => !SplashShown()));
        }

        [Fact]
        public void ExceptionFormShowsTheCodeAndSolutionsOfAZ4Exception()
        {
            var err = new z4exception_old("login", e_Z4ErrorCode.FailToLogin, e_se.FailToLogin, "id");
            string code = null, desc = null, sols = null;
            Env.Modal<z4exceptionForm>(() => z4exceptionForm.Open(err, "msg"), f =>
            {
                code = f.Controls["txtErrorCode"].Text;
                desc = f.Controls["txtErrorDesc"].Text;
                sols = f.Controls["txtSols"].Text;
            });
            // Both parts of the code text read FailToLogin because the error code and the message
            // key share that name. The solutions box holds two non-empty lines.
            Assert.Equal("FailToLogin-FailToLogin", code);
            Assert.Contains("login", desc);
            Assert.Equal(2, sols.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        // The exception dialogs open; z4exResultView shows the user view unless Admin is on.
        [Fact]
        public void ExceptionDialogsOpen()
        {
            var err = new InvalidOperationException("outer", new Exception("inner"));
            string code = null, chain = null;
            Env.Modal<z4exceptionForm>(() => z4exceptionForm.Open(err, "msg"), f =>
            {
                code = f.Controls["txtErrorCode"].Text;
                chain = f.Controls["txtContinueEx"].Text;
            });
            // An exception that is not a z4 exception shows UnknownError, and its inner exception
            // appears in the chain box.
            Assert.Equal("UnknownError", code);
            Assert.Contains("inner", chain);
            Env.Modal<z4exceptionStackForm>(() => z4exceptionStackForm.Open(" at a\n at b"), f => { });

            z4exResult ex = z4exResult.Create("ExDialogs");
            // Without the Admin switch, Open shows the user view; its AcceptButton ends it with
            // OK.
            Assert.Equal(DialogResult.OK, Env.Modal<z4exResultUserView>(() => z4exResultView.Open(ex), f => ((Form)f).AcceptButton.PerformClick()));
            // The switch stays set in Z4CommandLine for later tests. With it, Open shows the full
            // view.
            Z4CommandLine.Add(eCL.Admin, "");
            string work1 = null;
            Env.Modal<z4exResultView>(() => z4exResultView.Open(ex), f => work1 = f.Controls["m_txtWork1"].Text);
            Assert.Equal(ex.R_Work1, work1);
        }

        [Fact]
        public void ExceptionSummaryShowsTheInnermostErrorAndSendsTheDetails()
        {
            var err = new InvalidOperationException("outer", new Exception("inner"));
            string desc = null, sent = null;
            DialogResult r = Env.Modal<z4exceptionSForm>(() => z4exceptionSForm.Open(err), f =>
            {
                desc = f.Controls["txtErrorDesc"].Text;
                // This nested Modal catches the z4exceptionForm that btnSendEx opens inside the
                // outer dialog. That form shows the outermost message, while the summary shows the
                // innermost one.
                Env.Modal<z4exceptionForm>(() => { ((Button)f.Controls["btnSendEx"]).PerformClick(); return DialogResult.OK; },
                    g => sent = g.Controls["txtErrorDesc"].Text);
                ((Button)f.Controls["btnOK"]).PerformClick();
            });
            Assert.Equal(DialogResult.OK, r);
            Assert.Equal("inner", desc);
            Assert.Equal("outer", sent);
        }

        // The log goes to the support FTP folder and the error is recorded with its name.
        [Fact]
        public void ErrorLogIsUploadedAndRecorded()
        {
            using (var ftp = new FtpServer())
            {
                z4File.FtpDir = ftp.Url;
                Z4Log.Write("support log line");
                z4exResult recorded = null;
                // The hook receives the result once the upload is done. It is cleared afterwards
                // so that later tests do not call it.
                z4exResultView.delImp_InsertExceptionInfo = e => recorded = e;
                z4exResultView.LogPreFix = "pre";
                z4exResultView.m_CurVer = "1.2";
                z4exResult ex = z4exResult.Create("LogUpload");
                z4exResultView.UploadNInsertLogEx(ex);
                z4exResultView.delImp_InsertExceptionInfo = null;
                Assert.Same(ex, recorded);
                // The second part is the uploaded name, starting with LogPreFix. The third part is
                // ver: followed by m_CurVer.
                string[] parts = ex.R_LogFileName.Split(';');
                Assert.Equal("ver:1.2", parts[2]);
                Assert.StartsWith("pre", parts[1]);
                // The uploaded log is read from the server folder as code page 949.
                Assert.Contains("support log line", File.ReadAllText(Path.Combine(ftp.Dir, parts[1]), Encoding.GetEncoding(949)));
            }
        }
    }
}
