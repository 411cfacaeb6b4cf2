/*
 * Draw filter for Infragistics controls that hides the focus rectangle.
 */
namespace UI_API
{
    using Infragistics.Win;

    public class NoFocusRectDrawFilter : IUIElementDrawFilter
    {
        #region IUIElementDrawFilter 멤버

        bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Returning true for BeforeDrawFocus marks that phase as handled, so no focus
            // rectangle is drawn.
            return drawPhase == DrawPhase.BeforeDrawFocus;
        }

        DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            return DrawPhase.BeforeDrawFocus;
        }

        #endregion
    }
}
