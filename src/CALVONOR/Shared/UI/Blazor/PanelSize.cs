namespace CALVONOR.Shared.UI.Blazor;

//The value is the panel's width in bootstrap columns
public enum PanelSize
{
    XS = 2,
    S = 4,
    M = 6,
    L = 8,
    XL = 10,
    XXL = 12
}
