/*
 * Four modal size options, implicitly numbered 0 to 3 in declared order.
 */
namespace CALVONOR.Shared.UI.Blazor;

public enum ModalSize
{
    S,
    M,
    L,
    XL
}
