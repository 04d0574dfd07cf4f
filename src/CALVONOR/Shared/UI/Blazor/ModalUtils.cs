using System.Linq;
using static System.Net.Mime.MediaTypeNames;

namespace CALVONOR.Shared.UI.Blazor;

public static class ModalUtils
{
    //Get the modal class for the modal size
    public static string GetModalSizeClass(ModalSize modalSize)
    {
        switch (modalSize)
        {
            case ModalSize.S:
                return "modal-sm";
            case ModalSize.M:
                // Classes not added when we want to inherit panel size from a parent
                // Or add it to a classname attribute for additional classes
                return "";
            case ModalSize.L:
                return "modal-lg";
            case ModalSize.XL:
                return "modal-xl";
            default:
                return "modal-xl";
        }
    }
}
