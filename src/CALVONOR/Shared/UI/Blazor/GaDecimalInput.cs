/*
 * Provides a nullable decimal input: a Radzen numeric box inside GaInputWrapper, with the label,
 * name, mandatory flag and action button taken from GaInput. The numeric box's ValueChanged goes
 * to OnFieldChanged, which stores the value locally and raises FieldChanged for two-way binding.
 * Raw input events are forwarded separately to OnInput. On initialization, the component registers
 * IsValid with a parent modal when there is one, so the modal can apply the mandatory rule for
 * this field.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace CALVONOR.Shared.UI.Blazor;

public class GaDecimalInput : GaInput
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>
    /// Format is a .NET numeric format string passed to the numeric box; the default F2 shows two
    /// decimals, so 3.5 displays as 3.50.
    /// </summary>
    [Parameter] public string Format { get; set; } = "F2";
    [Parameter] public decimal? Field { get; set; }
    [Parameter] public EventCallback<decimal?> FieldChanged { get; set; }
    [Parameter] public EventCallback<ChangeEventArgs> OnInput { get; set; }
    [Parameter] public EventCallback<bool> DisabledChanged { get; set; }
    /// <summary>
    /// Step reaches the numeric box as text through ToString, which uses the current culture. A
    /// null Step becomes an empty string.
    /// </summary>
    [Parameter] public decimal? Step { get; set; } = 0.01m;
    [Parameter] public decimal? Min { get; set; }
    [Parameter] public decimal? Max { get; set; }


    /// <summary>
    /// Only the mandatory rule decides the result: a null Field fails when Mandatory is set, and
    /// Min and Max play no part.
    /// </summary>
    public bool IsValid()
    {
        if (Mandatory && Field == null)
            return false;
        return true;
    }

    private async Task OnInputInternal(ChangeEventArgs e)
    {
        if (OnInput.HasDelegate)
            await OnInput.InvokeAsync(e);
    }

    /// <summary>
    /// Field is updated before the callback, so the next render shows the new value even when the
    /// parent binds nothing to FieldChanged. Invoking an unset callback does nothing.
    /// </summary>
    private async Task OnFieldChanged(decimal? value)
    {
        Field = value;
        await FieldChanged.InvokeAsync(value);
    }

    /// <summary>
    /// Registers once per component instance and passes Label alongside the check.
    /// </summary>
    protected override void OnInitialized()
    {
        if (ParentModal != null)
            ParentModal.AddIsValidCheck(IsValid, Label);
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<GaInputWrapper>(0);
        __builder.AddAttribute(1, "ActionButton", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(ActionButton));
        __builder.AddAttribute(2, "ClassName", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(GetInputOuterClass()));
        __builder.AddAttribute(3, "ForInputForm", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(ForInputForm));
        __builder.AddAttribute(4, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Label));
        __builder.AddAttribute(5, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Name));
        __builder.AddAttribute(6, "Mandatory", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Mandatory));
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenNumeric<decimal?>>(8);
            __builder2.AddAttribute(9, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Name));
            __builder2.AddAttribute(10, "Min", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<decimal?>(Min));
            __builder2.AddAttribute(11, "Max", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<decimal?>(Max));
            __builder2.AddAttribute(12, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<decimal?>(Field));
            __builder2.AddAttribute(13, "Step", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Step.ToString()));
            __builder2.AddAttribute(14, "Format", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Format));
            // ValueExpression identifies Field as the bound value, which Blazor inputs use to
            // locate it for form validation.
            __builder2.AddAttribute(15, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<decimal?>>>(() => Field));
            __builder2.AddAttribute(16, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Disabled));
            __builder2.AddAttribute(17, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<decimal?>>(EventCallback.Factory.Create<decimal?>(this, OnFieldChanged)));
            // Input events go to OnInputInternal independently of ValueChanged, so this path never
            // updates Field.
            __builder2.AddAttribute(18, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs args) => OnInputInternal(args)));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(19, "\r\n    ");
            __builder2.AddContent(20, ChildContent);
        }));
        __builder.CloseComponent();
    }
}
