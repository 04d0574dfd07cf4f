/*
 * Defines six control sizes, from XS to XXL, with explicit values 0 to 5.
 */
namespace CALVONOR.Shared.UI.Blazor;

public enum ControlSize
{
    XS = 0,
    S = 1,
    M = 2,
    L = 3,
    XL = 4,
    XXL = 5
}
