using renteNex;

namespace zalveren
{
    /// <summary>
    /// Files sent to the support FTP folder; z4exResultView reads them back from the same folder.
    /// </summary>
    public static class z4File
    {
        public static string FtpDir = "ftp://z4img1.synelin.example/Zoomoney4Pack/";

        public static void UploadToFtp(string pRemoteName, string pLocalFile)
        {
            Z4Log.Write("z4File-UploadToFtp={0}", pRemoteName);
            Z4Utility.UploadFileToUrl(FtpDir + pRemoteName, pLocalFile);
        }
    }
}
