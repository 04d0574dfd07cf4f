/*
 * Parameters for a label that renders only when it has text and gets the required class when
 * Mandatory is set.
 */
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor;
public partial class GaLabel
{
    #region Parameters

    [Parameter] public string? Label { get; set; }
    [Parameter] public bool Mandatory { get; set; }
    #endregion Parameters
}
