/*
 * Renders a labelled input wrapper that holds a dropdown and a plus button, followed by the chosen
 * items as a list with a delete link on each unless HideList is set. Pressing the button turns the
 * dropdown's bound Field key back into the full item. It either hands that item to AddCallBack, or
 * moves it from Values into SelectedValues and clears the dropdown. The delete link does the
 * reverse or passes the item to DeleteCallBack, so Values and SelectedValues are shared state in
 * which an item normally sits in only one list. Keys and display text are read by reflection
 * through ValueProperty and TextProperty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;

namespace CALVONOR.Shared.UI.Blazor;

#pragma warning disable CS8618

public class GaDropdownInputList<TValues, TField> : GaInput
{
    /// <summary>
    /// Reference to the inner dropdown, assigned during rendering; it is null before the first
    /// render, which is why every use goes through the null-conditional operator.
    /// </summary>
    private GaDropdownInput<TValues, TField>? dropdown;
    /// <summary>
    /// Child content is laid out in a fixed order: the dropdown and button group, then the selected
    /// list, then any ChildContent. The fixed sequence numbers let the renderer match elements
    /// between renders.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<CALVONOR.Shared.UI.Blazor.GaInputWrapper>(0);
        __builder.AddAttribute(1, "ActionButton", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<CALVONOR.Shared.UI.Blazor.GaButtonInfo>(ActionButton));
        __builder.AddAttribute(2, "ClassName", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(GetInputOuterClass()));
        __builder.AddAttribute(3, "ForInputForm", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(ForInputForm));
        __builder.AddAttribute(4, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Label));
        __builder.AddAttribute(5, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Name));
        __builder.AddAttribute(6, "Mandatory", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Mandatory));
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenElement(8, "div");
            __builder2.AddAttribute(9, "class", "input-group");
            __builder2.OpenComponent<CALVONOR.Shared.UI.Blazor.GaDropdownInput<TValues, TField>>(10);
            __builder2.AddAttribute(11, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Name));
            __builder2.AddAttribute(12, "AllowClear", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(AllowClear));
            __builder2.AddAttribute(13, "AllowFiltering", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(AllowFiltering));
            __builder2.AddAttribute(14, "Values", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TValues>>(Values));
            __builder2.AddAttribute(15, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TField>(Field));
            // Field is passed down and changes return only through the parent's FieldChanged, so
            // Add reads whatever key the parent has bound back into Field.
            __builder2.AddAttribute(16, "FieldChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TField>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TField>(this, FieldChanged)));
            __builder2.AddAttribute(17, "AllowVirtualization", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(AllowVirtualization));
            // LoadData is routed through InternalLoadData so that items already chosen can be
            // removed from Values after the caller's handler has filled it.
            __builder2.AddAttribute(18, "LoadData", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<CALVONOR.Shared.UI.Blazor.GaLoadDataArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<CALVONOR.Shared.UI.Blazor.GaLoadDataArgs>(this, InternalLoadData)));
            __builder2.AddAttribute(19, "Count", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(Count));
            __builder2.AddAttribute(20, "TextProperty", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(TextProperty));
            __builder2.AddAttribute(21, "ValueProperty", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ValueProperty));
            __builder2.AddAttribute(22, "ClassName", "input-group-field");
            __builder2.AddAttribute(23, "EmptyValue", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TValues>(EmptyValue));
            __builder2.AddAttribute(24, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Disabled));
            __builder2.AddAttribute(25, "Placeholder", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Placeholder));
            // The inner dropdown is always single-select and never draws its own form wrapper,
            // since this component already supplies the wrapper.
            __builder2.AddAttribute(26, "Multiple", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
            __builder2.AddAttribute(27, "ForInputForm", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
            __builder2.AddComponentReferenceCapture(28, (__value) => {
                dropdown = (CALVONOR.Shared.UI.Blazor.GaDropdownInput<TValues, TField>)__value;
            }
            );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(29, "\r\n        ");
            __builder2.OpenElement(30, "div");
            __builder2.AddAttribute(31, "class", "input-group-append");
            __builder2.OpenElement(32, "button");
            __builder2.AddAttribute(33, "class", "btn btn-primary");
            __builder2.AddAttribute(34, "type", "button");
            __builder2.AddAttribute(35, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Add));
            // AddDisabled is evaluated only when rendering, so the button enables on the render
            // that follows a non-empty selection.
            __builder2.AddAttribute(36, "disabled", AddDisabled);
            __builder2.AddMarkupContent(37, "<span class=\"oi oi-plus\"></span>");
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
            // Each row's delete link captures its own selectedValue, so a click acts on that exact
            // item rather than on the loop's last value.
            if (!HideList && SelectedValues != null)
            {
                __builder2.OpenElement(38, "ul");
                __builder2.AddAttribute(39, "class", "list-group");
                foreach (TValues selectedValue in SelectedValues)
                {
                    __builder2.OpenElement(40, "li");
                    __builder2.AddAttribute(41, "class", "list-group-item d-flex justify-content-between align-items-center");
                    __builder2.OpenElement(42, "span");
                    __builder2.AddContent(43, GetText(selectedValue));
                    __builder2.CloseElement();
                    // Disabled removes the delete links entirely instead of rendering them
                    // inactive.
                    if (!Disabled)
                    {
                        __builder2.OpenElement(44, "a");
                        __builder2.AddAttribute(45, "name", "list-delete-item");
                        __builder2.AddAttribute(46, "href", "#");
                        __builder2.AddAttribute(47, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>Delete(selectedValue)));
                        // Prevent-default stops the "#" href from navigating or scrolling the page
                        // when the link is clicked.
                        __builder2.AddEventPreventDefaultAttribute(48, "onclick", true);
                        __builder2.AddMarkupContent(49, "<span class=\"oi oi-x\"></span>");
                        __builder2.CloseElement();
                    }

                    __builder2.CloseElement();
                }

                __builder2.CloseElement();
            }

            __builder2.AddContent(50, ChildContent);
        }
        )
        );
        __builder.CloseComponent();
    }
    [Parameter]
    public List<TValues> Values { get; set; } = new();
    [Parameter]
    public bool AllowClear { get; set; } = false;
    [Parameter]
    public bool AllowFiltering { get; set; } = false;
    [Parameter]
    public bool HideList { get; set; } = false;
    [Parameter]
    public RenderFragment? ChildContent { get; set; }
    [Parameter]
    public TField Field { get; set; }
    [Parameter]
    public EventCallback<TField> FieldChanged { get; set; }
    [Parameter]
    public bool AllowVirtualization { get; set; }
    [Parameter]
    public EventCallback<GaLoadDataArgs> LoadData { get; set; }
    /// <summary>
    /// Fails only when Mandatory is set and SelectedValues is empty; for example, Mandatory with
    /// zero items gives false, while one or more items give true.
    /// </summary>
    public bool IsValid()
    {
        if (Mandatory && SelectedValues.Count == 0)
            return false;
        return true;
    }
    [Parameter]
    public string? TextProperty { get; set; }
    [Parameter]
    public string? ValueProperty { get; set; }
    [Parameter]
    public int Count { get; set; }
    [Parameter]
    public string Placeholder { get; set; } = "";
    [Parameter]
    public bool Multiple { get; set; } = false;
    /// <summary>
    /// Add and Delete change this list in place when no callback is supplied, so a parent holding
    /// the same list instance sees the change without any change callback.
    /// </summary>
    [Parameter]
    public List<TValues> SelectedValues { get; set; } = new();
    /// <summary>
    /// When set, it takes over adding completely: the item is handed over and neither Values nor
    /// SelectedValues is touched.
    /// </summary>
    [Parameter]
    public EventCallback<TValues> AddCallBack { get; set; }
    [Parameter]
    public EventCallback<TValues> DeleteCallBack { get; set; }
    [Parameter]
    public string DeleteItemTitle { get; set; } = "Delete";
    [Parameter]
    public string DeleteItemescription { get; set; } = "Please confirm if you want to delete this item?";
    /// <summary>
    /// After a local add, this item's key is written back into the dropdown to clear the selection.
    /// </summary>
    [Parameter]
    public TValues EmptyValue { get; set; } = default!;

    /// <summary>
    /// The comparison with false is true both when dropdown is still null and when IsEmpty returns
    /// true, so the button stays disabled until a dropdown exists and holds a value.
    /// </summary>
    private bool AddDisabled => Disabled || dropdown?.IsEmpty() != false;
    private async Task Add()
    {
        // With no ValueProperty, no Values or no matching key, GetValue yields default, which the
        // check below treats as nothing chosen.
        var value = GetValue(Field);
        if (AddCallBack.HasDelegate)
        {
            await AddCallBack.InvokeAsync(value);
            return;
        }
        // The item is moved only when a match was found. It is added to SelectedValues, the
        // dropdown is reset to EmptyValue's key, and the item is removed from Values so it cannot
        // be picked twice.
        if (!EqualityComparer<TValues>.Default.Equals(value, default))
        {
            SelectedValues.Add(value);
            dropdown?.SetValue(GetKey(EmptyValue));
            Values.Remove(value);
        }
    }
    /// <summary>
    /// Without a DeleteCallBack, the item is appended to the end of Values, so it reappears at the
    /// bottom of the dropdown rather than in its earlier position.
    /// </summary>
    private async Task Delete(TValues value)
    {
        if (DeleteCallBack.HasDelegate)
            await DeleteCallBack.InvokeAsync(value);
        else
        {
            SelectedValues.Remove(value);
            Values.Add(value);
        }
    }

    /// <summary>
    /// Forwards the key to the inner dropdown; before the first render this does nothing.
    /// </summary>
    public void SetValue(TField value)
    {
        dropdown?.SetValue(value);
    }

    /// <summary>
    /// Clears only the dropdown; SelectedValues and Values are left as they are.
    /// </summary>
    public void Reset()
    {
        dropdown?.Reset();
    }
    /// <summary>
    /// The filter must run after the handler because it works on Values as the handler leaves it.
    /// It keeps items whose key matches no selected item; for example, keys 1, 2, 3 with key 2
    /// selected leave 1 and 3. Values is then reassigned to a new list.
    /// </summary>
    public async Task InternalLoadData(GaLoadDataArgs args)
    {
       await LoadData.InvokeAsync(args);
       Values = Values.Where(v => SelectedValues.All(s => !EqualityComparer<TField>.Default.Equals(GetKey(s), GetKey(v)))).ToList();            

    }
    protected override void OnInitialized()
    {
        // Replaces a null SelectedValues with an empty list at first initialization, so IsValid
        // and a local Add have a list to work on.
        SelectedValues ??= new List<TValues>();
    }
    private TValues? GetValue(TField key)
    {
        if (string.IsNullOrEmpty(ValueProperty) || Values == null)
            return default;

        // A linear scan that compares keys with TField's default equality; if keys repeat, the
        // first match wins.
        return Values.FirstOrDefault(x => {return EqualityComparer<TField>.Default.Equals(key, GetKey(x)); });
    }
    private TField? GetKey(TValues value)
    {
        if (string.IsNullOrEmpty(ValueProperty))
            return default;
        // Reads ValueProperty by reflection on the runtime type. A null item or a missing property
        // yields default(TField); a property value that is not a TField makes the cast throw.
        return (TField?)(value?.GetType().GetProperty(ValueProperty)?.GetValue(value, null) ?? default(TField));
    }
    private string GetText(TValues value)
    {
        if (string.IsNullOrEmpty(TextProperty))
            return null!;
        // Uses the same reflection lookup for display text. A missing property gives null, and a
        // non-string property value makes the cast throw.
        return (string?)value.GetType().GetProperty(TextProperty)?.GetValue(value, null)??default!;
    }
}
