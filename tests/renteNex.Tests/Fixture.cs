using System;
using System.IO;
using System.Linq;
using Xunit;

// _st.Init and ZalnoRel keep static state and some tests hold locks: run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace renteNex.Tests
{
    /// <summary>Loads the string tables once and removes the folders the run makes beside the dll.</summary>
    public class TablesFixture : IDisposable
    {
        readonly string[] m_before;

        public TablesFixture()
        {
            // The runner's AppDomain gives its base folder without the closing separator an exe's has.
            ZalnoRel.m_strDirExe = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            m_before = Directory.GetDirectories(ZalnoRel.GetExeDir());
            _st.Init();
        }

        public void Dispose()
        {
            foreach (string dir in Directory.GetDirectories(ZalnoRel.GetExeDir()).Except(m_before))
                Directory.Delete(dir, true);
        }
    }

    [CollectionDefinition("renteNex")]
    public class RenteNexCollection : ICollectionFixture<TablesFixture> { }

    /// <summary>Runs _st.Init inside another AppDomain whose folder is given as its ApplicationBase.</summary>
    public static class InitProbe
    {
        public static string RunIn(string dir)
        {
            AppDomain domain = AppDomain.CreateDomain("init-probe", null, new AppDomainSetup { ApplicationBase = dir });
            domain.DoCallBack(Run);
            string result = (string)domain.GetData("result");
            AppDomain.Unload(domain);
            return result;
        }

        static void Run()
        {
            try
            {
                _st.Init();
                AppDomain.CurrentDomain.SetData("result", "loaded");
            }
            catch (z4exResult e)
            {
                AppDomain.CurrentDomain.SetData("result", e.R_ErrorMessage);
            }
        }
    }
}
