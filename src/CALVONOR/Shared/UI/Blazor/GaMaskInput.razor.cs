/*
 * A masked text input whose mask comes from Format and AllowedCharacters, with the text held in
 * _field through a two-way binding. Each change passes through OnFieldChanged, which can
 * upper-case the text before raising FieldChanged. IsValid is registered with ParentModal at
 * initialization.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using System.Linq.Expressions;

namespace CALVONOR.Shared.UI.Blazor;

public partial class GaMaskInput : GaInput
{
    #region Parameters

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    /// <summary>
    /// The Field parameter and the markup binding both read and write this field.
    /// </summary>
    private string? _field;

    [Parameter]
    public string? Field
    {
        get => _field;
        set => _field = value;
    }
    [Parameter] public EventCallback<string> FieldChanged { get; set; }
    /// <summary>
    /// Applied only in OnFieldChanged, so a value passed in through Field keeps its original case.
    /// </summary>
    [Parameter] public bool UpperCase { get; set; } = false;
    [Parameter] public string? Format { get; set; }
    [Parameter] public string? AllowedCharacters { get; set; }
    [Parameter] public string? Placeholder { get; set; } // Example: "____-____-____-____"
    #endregion Parameters

    #region Public Methods

    /// <summary>
    /// Whitespace counts as empty: with Mandatory set, "   " fails just like null or an empty
    /// string.
    /// </summary>
    public bool IsValid()
    {
        if (Mandatory && string.IsNullOrWhiteSpace(_field))
            return false;
        return true;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Example: with UpperCase true, "ab-12" becomes "AB-12". The null-conditional keeps a null
    /// value null instead of throwing.
    /// </summary>
    private async Task OnFieldChanged(string value)
    {
        _field = UpperCase ? value?.ToUpper() : value;
        await FieldChanged.InvokeAsync(_field);
    }

    #region OnInitialized Method

    protected override void OnInitialized()
    {
        if (ParentModal is not null)
            ParentModal.AddIsValidCheck(IsValid, Label);
    }

    #endregion OnInitialized Method

    #endregion Private Methods
}
