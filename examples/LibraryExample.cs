using System;
using renteNex;
using UpdaterImp;
using zalveren;

// A caller of the four libraries: run it from its build folder with a folder to inventory, e.g.
//   mono LibraryExample.exe /src:/some/folder
class LibraryExample
{
    static void Main(string[] args)
    {
        _st.Init();                                                    // renteNex: string tables beside the exe
        Z4CommandLine.Parse(args);                                     // zalveren: "/key:value" switches
        var inventory = new UpdaterImpCS { SourcePath = Z4CommandLine.GetValue("src"), ExExtensions = "pdb" };
        inventory.ReadSource();                                        // UpdaterImp: files with their times
        Console.WriteLine("{0} files, {1}", inventory.ListUFI.Count, _st._s(e_ss.EX_RCT_Normal));
        string secret = new FtpCryptAPI.CryptAPI().Encrypt("password", "ftpuser", 2, 256); // FtpCryptAPI
        Console.WriteLine(new FtpCryptAPI.CryptAPI().Decrypt(secret, "ftpuser", 2, 256));
    }
}
