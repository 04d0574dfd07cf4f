/*
 * Wraps a nullable-integer numeric box in GaInputWrapper. The markup binds Field one way and sends
 * each committed edit to OnFieldChanged, which stores it and raises FieldChanged. Raw keystroke
 * events go to OnInput separately. On initialization, IsValid is registered with ParentModal under
 * Label.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using System.Linq.Expressions;

namespace CALVONOR.Shared.UI.Blazor;

public partial class GaIntegerInput : GaInput
{
    #region Parameters

    /// <summary>
    /// Null means no number has been entered; IsValid treats null as a failure only when Mandatory
    /// is set.
    /// </summary>
    [Parameter] public int? Field { get; set; }
    [Parameter] public int? Min { get; set; }
    [Parameter] public int? Max { get; set; }
    [Parameter] public int? Step { get; set; } = 1; // Optional step value, default is 1
    [Parameter] public bool ShowSpinners { get; set; } = true; // Show spinners by default (optional)

    [Parameter] public RenderFragment ChildContent { get; set; }

    [Parameter]
    public EventCallback<int?> FieldChanged { get; set; }
    [Parameter]
    public EventCallback<ChangeEventArgs> OnInput { get; set; }



    #endregion Parameters

    #region Private Methods

    /// <summary>
    /// Passes every raw input event to OnInput when the owner has attached a handler; committed
    /// values arrive separately through OnFieldChanged.
    /// </summary>
    private async Task OnInputInternal(ChangeEventArgs e)
    {
        if (OnInput.HasDelegate)
            await OnInput.InvokeAsync(e);
    }

    #endregion Private Methods

    #region Public Methods

    /// <summary>
    /// Example: with Mandatory true, a null Field gives false, while 0 passes because only null
    /// counts as empty.
    /// </summary>
    public bool IsValid()
    {
        if (Mandatory && Field is null)
            return false;
        return true;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Stores the value locally first, so the next render shows it even when the owner does not
    /// bind FieldChanged back to Field.
    /// </summary>
    private async Task OnFieldChanged(int? value)
    {
        Field = value;
        await FieldChanged.InvokeAsync(value);
    }

    #region OnInitialized Method

    /// <summary>
    /// Registration happens only when ParentModal is set, so a standalone input is never checked by
    /// a dialog.
    /// </summary>
    protected override void OnInitialized()
    {
        if (ParentModal is not null)
            ParentModal.AddIsValidCheck(IsValid, Label);
    }

    #endregion OnInitialized Method

    #endregion Private Methods
}
