/*
 * Maps a panel size to Bootstrap grid classes. At medium widths, XS to XXL span 2, 4, 6, 8, 10 and
 * 12 of 12 columns, and at small widths every size spans the full row.
 */
using static System.Net.Mime.MediaTypeNames;

namespace CALVONOR.Shared.UI.Blazor;

public static class PanelUtils
{
    //Get the panel class for the panel size
    public static string GetPanelSizeClass(PanelSize panelSize)
    {
        switch (panelSize)
        {
            case PanelSize.XS:
                return "col-md-2 col-sm-12";
            case PanelSize.S:
                return "col-md-4 col-sm-12";
            case PanelSize.M:
                return "col-md-6 col-sm-12";
            case PanelSize.L:
                return "col-md-8 col-sm-12";
            case PanelSize.XL:
                return "col-md-10 col-sm-12";
            case PanelSize.XXL:
                return "col-md-12 col-sm-12";

            // Any unlisted value gets the same width as S.
            default:
                return "col-md-4 col-sm-12";
        }
    }
}
