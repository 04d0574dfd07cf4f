/*
 * Renders a labelled dropdown input that binds a value of type TField, picked from a list of
 * TValues items, through the Field and FieldChanged pair. OnInitialized and OnParametersSet
 * normalise Values, inserting EmptyValue at the top when no item already carries its key. Keys are
 * read from each item by reflection on the property named by ValueProperty, and GetValue and
 * IsEmpty compare through that key. BuildRenderTree places the dropdown inside GaInputWrapper and
 * wires on-demand loading only when the parent supplied a LoadData handler. IsValid is registered
 * with the parent modal so the modal can refuse a missing mandatory value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using Microsoft.AspNetCore.Components.Rendering;

namespace CALVONOR.Shared.UI.Blazor;

public class GaDropdownInput<TValues, TField> : GaInput
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public TField Field { get; set; } = default;
    [Parameter] public bool AllowClear { get; set; } = false;
    [Parameter] public bool AllowFiltering { get; set; } = false;
    [Parameter] public bool AllowVirtualization { get; set; } = false;
    [Parameter] public string Placeholder { get; set; } = "";
    [Parameter] public bool Multiple { get; set; } = false;
    [Parameter] public List<TValues> Values { get; set; }
    [Parameter] public string TextProperty { get; set; }
    [Parameter] public string ValueProperty { get; set; }
    [Parameter] public EventCallback<TField> FieldChanged { get; set; }
    [Parameter] public int Count { get; set; }
    [Parameter] public EventCallback<GaLoadDataArgs> LoadData { get; set; }
    [Parameter] public TValues EmptyValue { get; set; }
    [Parameter] public string InfoMessage { get; set; }

    [Inject] TooltipService tooltipService { get; set; }

    /// <summary>
    /// Captured through the component reference callback during rendering, so it stays null until
    /// the first render and Reset does nothing before then.
    /// </summary>
    RadzenDropDown<TField> dropdown;

    /// <summary>
    /// Fails only when Mandatory is set and Field equals the default of TField, so an int field
    /// holding 0 counts as missing just like a null reference.
    /// </summary>
    public bool IsValid()
    {
        if (Mandatory && EqualityComparer<TField>.Default.Equals(Field, default(TField)))
            return false;
        return true;
    }

    private async Task OnFieldChanged(object e)
    {
        await FieldChanged.InvokeAsync(Field);
    }

    private void ShowInfo(ElementReference elementReference)
    {
        if (!string.IsNullOrWhiteSpace(InfoMessage))
            tooltipService.Open(elementReference, InfoMessage,
                new TooltipOptions { Position = TooltipPosition.Left, Duration = null, Style = "max-width:300px;white-space: normal;" });
    }

    protected override void OnInitialized()
    {
        // The check is registered under Label, so an input without a label is never validated by
        // the modal.
        if (ParentModal != null && Label != null)
            ParentModal.AddIsValidCheck(IsValid, Label);

        if (Values == null)
            Values = new List<TValues>();

        // A default EmptyValue is ignored. Otherwise it is inserted at index 0 only when no item
        // in Values yields the same key, so a list that already holds it gets no second copy.
        if (EmptyValue != null && !EqualityComparer<TValues>.Default.Equals(EmptyValue, default))
        {
            if (EqualityComparer<TValues>.Default.Equals(GetValue(GetKey(EmptyValue)), default))
                Values?.Insert(0, EmptyValue);

            // Preselects the empty entry and notifies the parent. For a non-nullable value-type
            // TField this comparison is always false, so no preselection happens.
            if (Field == null)
                SetValue(GetKey(EmptyValue));
        }
    }

    protected override void OnParametersSet()
    {
        if (Values == null)
            Values = new List<TValues>();

        // Runs on every parameter update because the parent may pass a fresh list that lacks the
        // inserted entry. The key lookup keeps repeated renders from stacking duplicates.
        if (EmptyValue != null && !EqualityComparer<TValues>.Default.Equals(EmptyValue, default))
        {
            if (EqualityComparer<TValues>.Default.Equals(GetValue(GetKey(EmptyValue)), default))
                Values?.Insert(0, EmptyValue);
        }
    }

    public bool IsEmpty()
    {
        // With a real EmptyValue, "empty" means Field holds its key rather than the default of
        // TField.
        if (EmptyValue != null && !EqualityComparer<TValues>.Default.Equals(EmptyValue, default))
            return EqualityComparer<TField>.Default.Equals(Field, GetKey(EmptyValue));
        return EqualityComparer<TField>.Default.Equals(Field, default);
    }

    private TValues GetValue(TField key)
    {
        // Without ValueProperty no keys can be read, so lookups treat every item as absent.
        if (string.IsNullOrEmpty(ValueProperty) || (Values?.Count ?? 0) == 0)
            return default;

        return Values.FirstOrDefault(x =>
        {
            return EqualityComparer<TField>.Default.Equals(key, GetKey(x));
        });
    }

    private TField GetKey(TValues value)
    {
        if (string.IsNullOrEmpty(ValueProperty))
            return default;
        // Reads the property on each item's runtime type. When the property is not found, the cast
        // receives null, which throws for a non-nullable value-type TField.
        return (TField)value.GetType().GetProperty(ValueProperty)?.GetValue(value, null);
    }

    private async Task LoadDataInternal(LoadDataArgs args)
    {
        // Converts Radzen's paging and filter arguments into this component's own argument type
        // before handing them to the parent.
        GaLoadDataArgs gaArgs = GaLoadDataArgs.CreateFromRadzenArgs(args);
        await LoadData.InvokeAsync(gaArgs);
    }

    public void SetValue(TField value)
    {
        Field = value;
        // The returned task is not awaited, so this method returns before the parent's handler
        // finishes.
        FieldChanged.InvokeAsync(value);
    }

    public void Reset()
    {
        dropdown?.Reset();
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
            // Both branches build the same dropdown. This branch adds the load-data callback, so
            // items are fetched on demand and Count gives the total.
            if (LoadData.HasDelegate)
            {
                __Blazor.GA.Shared.UI.Blazor.GaDropdownInput.TypeInference.CreateRadzenDropDown_0<TField>(__builder2, 8, 9, Name, 10, 
AllowClear, 11, 
AllowFiltering, 12, Radzen.FilterCaseSensitivity.CaseInsensitive, 13, Values, 14, 
AllowVirtualization, 15, EventCallback.Factory.Create<Radzen.LoadDataArgs>(this, LoadDataInternal), 16, 
Count, 17, 10, 18, 10, 19, TextProperty, 20, 
ValueProperty, 21, ClassName, 22, EventCallback.Factory.Create<ElementReference>(this, args => 
                    ShowInfo(args)), 23, 
Disabled, 24, 
Placeholder, 25, 
Multiple, 26, EventCallback.Factory.Create<object>(this, args => OnFieldChanged(args)), 27, 
Multiple, 28, 
"All", 29, 
Field, 30, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Field = __value, Field), 31, () => 
Field, 32, __value => dropdown = __value);
            }
            else
            {
                __Blazor.GA.Shared.UI.Blazor.GaDropdownInput.TypeInference.CreateRadzenDropDown_1<TField>(__builder2, 33, 34, Name, 35, 
AllowClear, 36, 
AllowFiltering, 37, Radzen.FilterCaseSensitivity.CaseInsensitive, 38, Values, 39, 
AllowVirtualization, 40, 
Count, 41, 10, 42, 10, 43, TextProperty, 44, 
ValueProperty, 45, ClassName, 46, EventCallback.Factory.Create<ElementReference>(this, args => 
                    ShowInfo(args)), 47, 
Disabled, 48, 
Placeholder, 49, 
Multiple, 50, EventCallback.Factory.Create<object>(this, args => OnFieldChanged(args)), 51, 
Multiple, 52, 
"All", 53, 
Field, 54, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Field = __value, Field), 55, () => 
Field, 56, __value => dropdown = __value);
            }
            // Extra markup from the caller is rendered inside the wrapper, after the dropdown.
            __builder2.AddContent(57, ChildContent);
        }));
        __builder.CloseComponent();
    }
}
