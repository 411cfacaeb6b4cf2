/*
 * Builds square, green-framed thumbnails and classifies file names by extension as image, Flash or
 * HTML. GetThumbnaiImage fits an image into a width-by-width bitmap, drawing small images unscaled
 * in the centre and scaling larger ones while keeping their aspect ratio. ThumbnailCallback is the
 * abort delegate that Image.GetThumbnailImage requires. The three static extension checks compare
 * the upper-cased extension against fixed lists and return false on any exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace UI_API
{
    class ImageUtils
    {
        /// <summary>
        /// Thumbnail 
        /// </summary>
        public Image GetThumbnaiImage(int width, Image img)
        {
            try
            {
                Image rtn = new Bitmap(width, width);

                Image img2 = null; // 이미지 비율 계산 하기위해 사용 한다.
                int offSetX, offSetY;

                // Only an image smaller than width in both dimensions is drawn at its own size,
                // centred: width 100 and a 60x40 image give offsets 20 and 30; if either side
                // reaches width, the image goes to the scaling branch instead.
                if (img.Width < width && img.Height < width)
                {
                    using(Graphics g = Graphics.FromImage(rtn)){
                        offSetX = (width - img.Width) / 2;
                        offSetY = (width - img.Height) / 2;
                        g.DrawImage(img, offSetX, offSetY, img.Width, img.Height);
                    }
                }
                else
                {
                    Image.GetThumbnailImageAbort callBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                    if (img.Width == img.Height)
                    {
                        // A square source is scaled straight to width by width and replaces the
                        // canvas created above.
                        rtn = img.GetThumbnailImage(width, width, callBack, System.IntPtr.Zero);
                    }
                    else
                    {
                        int resizeWidth = 0;
                        int offSetXX = 0;
                        int offSetYY = 0;
                        // Portrait case: the height becomes width and the width shrinks by the
                        // same ratio, multiplying before dividing to keep integer precision, so
                        // width 100 and a 200x400 image give a 50x100 thumbnail at x offset 25.
                        if (img.Width < img.Height)
                        {
                            // 이미지 비율 계산
                            resizeWidth = width * img.Width / img.Height;
                            // image resizing
                            img2 = img.GetThumbnailImage(resizeWidth, width, callBack, IntPtr.Zero);
                            offSetXX = (width - resizeWidth) / 2;
                            
                        }
                        // Landscape is the mirror case: width 100 and a 400x200 image give a
                        // 100x50 thumbnail at y offset 25.
                        if (img.Width > img.Height)
                        {
                            resizeWidth = width * img.Height / img.Width;
                            img2 = img.GetThumbnailImage(width, resizeWidth, callBack, IntPtr.Zero);
                            offSetYY = (width - resizeWidth) / 2;
                        }
                        using(Graphics g = Graphics.FromImage(rtn))
                        {
                            g.DrawImage(img2, offSetXX, offSetYY, img2.Width, img2.Height);
                        }   
                    }
                }
                using(Graphics g = Graphics.FromImage(rtn))
                {
                    // Draws a one-pixel green frame on every result; the -1 keeps the right and
                    // bottom edges inside the bitmap.
                    g.DrawRectangle(Pens.Green, 0, 0, rtn.Width - 1, rtn.Height - 1);
                }
           
                return rtn;
            }
            catch
            {
                // Any failure, such as a null image, yields null instead of an exception, so
                // callers have to check the result.
                return null;
            }
        }

        /// <summary>
        /// thumbnail abort callback
        /// </summary>
        public bool ThumbnailCallback()
        {
            // Supplied as the abort delegate each time GetThumbnaiImage calls GetThumbnailImage.
            return true;
        }

        /// <summary>
        /// 이미지 파일 인지 판단 한다.
        /// </summary>
        public static bool IsImageFileExtension(string fileName)
        {
            try
            {
                // Path.GetExtension keeps the leading dot and upper-casing makes the test
                // case-insensitive, so "photo.Jpg" matches ".JPG"; a null name gives a null
                // extension, ToUpper throws, and the catch returns false.
                string ext = Path.GetExtension(fileName);
                ext = ext.ToUpper();

                if (ext == ".JPG") return true;
                if (ext == ".TIFF") return true;
                if (ext == ".BMP") return true;
                if (ext == ".GIF") return true;
                if (ext == ".TIF") return true;
                if (ext == ".TGA") return true;
                if (ext == ".JPEG") return true;
                if (ext == ".JPE") return true;
                if (ext == ".PNG") return true;


                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// flash 파일 인지 판단 한다.
        /// </summary>
        public static bool IsFlashFileExtension(string fileName)
        {
            try
            {
                // Same pattern as IsImageFileExtension, with ".SWF" as the only match in any
                // letter case.
                string ext = Path.GetExtension(fileName);
                ext = ext.ToUpper();

                if (ext == ".SWF") return true;

               

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// html 파일 인지 판단 한다.
        /// </summary>
        public static bool IsHtmlFileExtension(string fileName)
        {
            try
            {
                // Matches ".HTML" and ".HTM" in any letter case; a name with no extension gets an
                // empty extension and returns false.
                string ext = Path.GetExtension(fileName);
                ext = ext.ToUpper();

                if (ext == ".HTML") return true;
                if (ext == ".HTM") return true;

                return false;
            }
            catch
            {
                return false;
            }
        }

    }
}
