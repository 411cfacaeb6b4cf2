/*
 * Creation filter for an Infragistics list view that shrinks each item's image rectangle to the
 * size stored in the item's Tag, keeping it centered in the image area and scaling the image to
 * fit.
 */
using System;
using System.Drawing;

namespace UI_API
{
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using Infragistics.Win.UltraWinListView;

    internal class ThumbnailImageCreationFilter : IUIElementCreationFilter
    {
        // 썸네일 이미지 최소 여백
        private const int IMAGE_PADDING = 6;

        // Lisk Column 정의
        private UltraListViewColumnBase column;
        private Size imageSize = Size.Empty;

        /// <summary>
        /// Thumb Nail 생성자
        /// </summary>
        /// <param name="column">컬럼정보</param>
        /// <param name="imageSize">이미지 사이즈 정보</param>
        public ThumbnailImageCreationFilter(UltraListViewColumnBase column, Size imageSize)
        {
            this.column = column;
            this.imageSize = imageSize;
        }

        #region ResizeThumbNailImage

        void IUIElementCreationFilter.AfterCreateChildElements(UIElement parent)
        {
            // Only iconic image areas are changed, and only when their item's Tag is set.
            UltraListViewIconicImageAreaUIElement imageArea = parent as UltraListViewIconicImageAreaUIElement;

            if (imageArea != null)
            {
                UltraListViewItem item = parent.GetContext(typeof(UltraListViewItem)) as UltraListViewItem;
                if (item.Tag != null)
                {
                    // Each item's Tag size replaces the size given to the constructor, so the Tag
                    // must hold a Size.
                    imageSize = (Size)item.Tag;

                    // Rect 구역 설정
                    Rectangle areaRect = imageArea.RectInsideBorders;
                    Size areaSize = areaRect.Size;
                    Rectangle imageRect = areaRect;

                    // 썸네일 이미지 Size Calculation
                    int widthPadding = System.Math.Max(areaSize.Width - imageSize.Width, IMAGE_PADDING);
                    // Example: a 100x80 area with a 64x64 image gives paddings of 36 and 16, so
                    // the rectangle shrinks by 18 and 8 per side to 64x64. An image as large as
                    // the area gives a padding of 0, raised to 6, so it shrinks to 94x74.
                    int heightPadding = System.Math.Max(areaSize.Height - imageSize.Height, IMAGE_PADDING);

                    imageRect.Inflate((widthPadding / 2) * -1, (heightPadding / 2) * -1);

                    // 이미지 셋팅
                    UltraListViewImageUIElement imageElement = imageArea.GetDescendant(typeof(UltraListViewImageUIElement)) as UltraListViewImageUIElement;

                    if (imageElement != null)
                    {
                        imageElement.Rect = imageRect;
                        // Scaled makes the image fit the new rectangle.
                        imageElement.Scaled = true;
                    }
                }
            }
        }

        bool IUIElementCreationFilter.BeforeCreateChildElements(UIElement parent)
        {
            // Returning false leaves default child creation in place, so the image element exists
            // when AfterCreateChildElements adjusts it.
            return false;
        }
        #endregion
    }
}
