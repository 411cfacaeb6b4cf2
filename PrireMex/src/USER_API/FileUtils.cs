/*
 * Classifies a file name as image, Flash or HTML by its extension alone. Each check upper-cases
 * the extension so matching ignores case, and each returns false on any exception.
 */
using System;
using System.IO;

namespace USER_API
{
    class FileUtils
    {
        /// <summary>
        /// 이미지 파일인지 확장자를 검사하여 여부 리턴
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsImageFileExtension(string fileName)
        {
            try
            {
                // GetExtension keeps the dot and takes only the last extension: "a.tar.JPG" gives
                // ".JPG". A name with no extension gives "", which matches nothing.
                string ext = Path.GetExtension(fileName);
                ext = ext.ToUpper();

                if (ext == ".JPG") { return true; }
                if (ext == ".TIFF") { return true; }
                if (ext == ".BMP") { return true; }
                if (ext == ".GIF") { return true; }
                if (ext == ".TIF") { return true; }
                if (ext == ".TGA") { return true; }
                if (ext == ".JPEG") { return true; }
                if (ext == ".JPE") { return true; }
                if (ext == ".PNG") { return true; }

                return false;
            }
            catch
            {
                // A null name reaches here, because GetExtension(null) returns null and ToUpper
                // then throws.
                return false;
            }
        }

        /// <summary>
        /// 플래쉬(swf) 파일인지 확장명을 체크하는 Method
        /// </summary>
        /// <param name="fileName">파일명</param>
        /// <returns></returns>
        public static bool IsFlashFileExtension(string fileName)
        {
            try
            {
                string ext = Path.GetExtension(fileName);
                ext = ext.ToUpper();

                if (ext == ".SWF") { return true; }
                
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Html(Htm) 파일인지 확장명을 체크하는 Method
        /// </summary>
        /// <param name="fileName">파일명</param>
        /// <returns></returns>
        public static bool IsHtmlFileExtension(string fileName)
        {
            try
            {
                string ext = Path.GetExtension(fileName);
                ext = ext.ToUpper();

                if (ext == ".HTML") { return true; }
                else if(ext == ".HTM"){ return true; }

                return false;
            }
            catch
            {
                return false;
            }
        }

    }
}
