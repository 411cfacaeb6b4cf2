/*
 * Tests UpdaterImpCS, which inventories a source folder into UpdateFileInfo entries, saves and
 * loads the inventory as XML, and compares two inventories. Each test instance builds a fresh temp
 * tree under m_dir. The tree holds files the filters should drop (a pdb, a name containing exed,
 * files under myobj and Updater) and two that must survive. The renteNex assembly is copied in as
 * sub/renteNex.dll so it carries a real assembly version. Dispose deletes the whole tree.
 */
using System;
using System.IO;
using System.Linq;
using renteNex;
using Xunit;

namespace UpdaterImp.Tests
{
    public class UpdaterImpTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "z4u" + Guid.NewGuid().ToString("N"));
        readonly string m_src;

        public UpdaterImpTests()
        {
            // The static exe folder is pointed at the test host's base directory, ending in
            // exactly one separator.
            ZalnoRel.m_strDirExe = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            m_src = Path.Combine(m_dir, "src");
            foreach (string f in new[] { "main.exe.config", "sub/renteNex.dll", "sub/app.pdb", "sub/exed311.dat", "myobj/x.txt", "Updater/u.txt" })
                Write(Path.Combine(m_src, f), "x");
            // The placeholder is overwritten with the real renteNex assembly, so reading its
            // version gives a value.
            File.Copy(typeof(ZalnoRel).Assembly.Location, Path.Combine(m_src, "sub/renteNex.dll"), true);
        }

        public void Dispose() { Directory.Delete(m_dir, true); }

        static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        UpdaterImpCS Inventory()
        {
            // These settings are shared by most tests: folder filter obj, name filter exed,
            // extension filter pdb and project version 1.
            var u = new UpdaterImpCS { SourcePath = m_src, ExFolders = "obj", ExedFileName = "exed", ExExtensions = "pdb", IsUserCheckVer = true, ProjectVer = "1" };
            u.ReadSource();
            return u;
        }

        // Filters drop folders, names and extensions (and any "updater" folder); versions come with each file.
        [Fact]
        public void ReadSourceInventoriesTheFolderWithFilters()
        {
            UpdaterImpCS u = Inventory();
            // myobj/x.txt is expected to be dropped, so the obj filter also excludes a folder
            // whose name merely contains it.
            Assert.Equal(new[] { "main.exe.config", "renteNex.dll" }, u.ListUFI.Select(f => f.FileName).OrderBy(n => n).ToArray());
            UpdateFileInfo dll = u.ListUFI.Single(f => f.FileName == "renteNex.dll");
            // Folder is relative to the source path and starts with a separator; files at the root
            // get an empty Folder.
            Assert.Equal(Path.DirectorySeparatorChar + "sub", dll.Folder);
            Assert.Equal("", u.ListUFI.Single(f => f.FileName == "main.exe.config").Folder);
            Assert.Equal(typeof(ZalnoRel).Assembly.GetName().Version.ToString(), dll.AsmVer);
            // Files that are not assemblies get an empty AsmVer.
            Assert.Equal("", u.ListUFI.Single(f => f.FileName == "main.exe.config").AsmVer);
        }

        // Filters match whatever their case; a source path may end in a separator.
        [Fact]
        public void FiltersIgnoreCaseAndSourcePathMayEndInASeparator()
        {
            Write(Path.Combine(m_src, "Temp/cache.bin"), "x");
            // The filter EXED is uppercase, Temp is a second folder filter, and SourcePath ends in
            // a separator; the same two files are still expected.
            var u = new UpdaterImpCS { SourcePath = m_src + Path.DirectorySeparatorChar, ExFolders = "obj;Temp", ExedFileName = "EXED", ExExtensions = "pdb" };
            u.ReadSource();
            Assert.Equal(new[] { "main.exe.config", "renteNex.dll" }, u.ListUFI.Select(f => f.FileName).OrderBy(n => n).ToArray());
            Assert.Equal("", u.ListUFI.Single(f => f.FileName == "main.exe.config").Folder);
        }

        // The inventory is saved to ProjectPath (its folder made) and loaded back; no file gives null.
        [Fact]
        public void SaveAndLoadTheUpdateInfoXml()
        {
            UpdaterImpCS u = Inventory();
            u.ProjectPath = Path.Combine(m_dir, "new", UpdaterImpCS.UpdateXMLNameOnLocal);
            u.Save();
            UpdaterImpCS back = UpdaterImpCS.Load(u.ProjectPath);
            Assert.Equal("1", back.ProjectVer);
            // Comparing name, folder and modification ticks checks that timestamps survive the
            // round trip at full precision.
            Assert.Equal(u.ListUFI.Select(f => f.FileName + f.Folder + f.TimeMOD.Ticks), back.ListUFI.Select(f => f.FileName + f.Folder + f.TimeMOD.Ticks));
            Assert.Null(UpdaterImpCS.Load(Path.Combine(m_dir, "none.xml")));
        }

        // Changed and new files are uploaded; files missing or changed under the main exe's folder are downloaded.
        [Fact]
        public void ComparesInventoriesForUploadDownloadAndReinstall()
        {
            UpdaterImpCS server = Inventory();
            // The config's write time is pushed a day ahead and new.txt is added, so local differs
            // from server in exactly two files.
            File.SetLastWriteTime(Path.Combine(m_src, "main.exe.config"), DateTime.Now.AddDays(1));
            Write(Path.Combine(m_src, "new.txt"), "n");
            UpdaterImpCS local = Inventory();
            Assert.Equal(new[] { "main.exe.config", "new.txt" }, local.CompareForUpload(server).Select(f => f.FileName).OrderBy(n => n).ToArray());

            // m_src is passed as the main exe's folder; the changed and new entries of local are
            // the ones to download.
            Assert.Equal(new[] { "main.exe.config", "new.txt" }, server.CompareForDownload(local, m_src).Select(f => f.FileName).OrderBy(n => n).ToArray());
            // Deleting a file from disk makes it needed again, even though both inventories still
            // list it unchanged.
            File.Delete(Path.Combine(m_src, "sub/renteNex.dll"));
            Assert.Contains("renteNex.dll", server.CompareForDownload(local, m_src).Select(f => f.FileName));

            // Reinstall depends on ProjectVer alone here: equal versions give false, and raising
            // the server to 2 gives true.
            Assert.False(local.IsNeedReinstall(server));
            server.ProjectVer = "2";
            Assert.True(local.IsNeedReinstall(server));
        }
    }
}
