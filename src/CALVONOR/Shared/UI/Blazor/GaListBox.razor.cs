/*
 * A generic list box that shows Values, using TextProperty and ValueProperty to choose each item's
 * display text and stored value. The selection lives in _field through a two-way binding. Change
 * events pass through OnFieldChanged, which casts the selection to TField and raises FieldChanged.
 * IsValid is registered with ParentModal on initialization.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Radzen;
using Radzen.Blazor;
using System.Linq.Expressions;

namespace CALVONOR.Shared.UI.Blazor;

public partial class GaListBox<TValues, TField> : GaInput
{
    #region Parameters

    [Parameter] public EventCallback<TField> FieldChanged { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public bool AllowFiltering { get; set; } = false;
    [Parameter] public bool Multiple { get; set; } = false;
    [Parameter] public bool ReadOnly { get; set; } = false;

    private TField? _field;
    [Parameter] public TField? Field
    {
        get => _field;
        set => _field = value;
    }

    [Parameter] public List<TValues> Values { get; set; }
    [Parameter] public string? TextProperty { get; set; }
    [Parameter] public string? ValueProperty { get; set; }
    [Parameter] public string? Style { get; set; }

    #endregion Parameters

    #region Public Methods

    /// <summary>
    /// Only null counts as missing. If TField is a collection, an empty but non-null selection
    /// therefore passes.
    /// </summary>
    public bool IsValid()
    {
        if (Mandatory && Field == null)
            return false;
        return true;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// The change argument arrives as object, so it is cast to TField. An object of another type
    /// throws InvalidCastException.
    /// </summary>
    private async Task OnFieldChanged(object e)
    {
        _field = (TField)e;
        await FieldChanged.InvokeAsync(_field);
    }

    #region OnInitialized Method

    /// <summary>
    /// Runs once per component instance, so the check is added once for as long as the component
    /// lives.
    /// </summary>
    protected override void OnInitialized()
    {
        if (ParentModal is not null)
            ParentModal.AddIsValidCheck(IsValid, Label);
    }

    #endregion OnInitialized Method

    #endregion Private Methods
}
