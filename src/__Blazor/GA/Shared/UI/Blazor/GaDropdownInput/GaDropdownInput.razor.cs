/*
 * Adds a Radzen drop-down of value type TValue to a render tree and hands the created component
 * back through a callback. The two helpers differ only in whether a LoadData callback is attached:
 * the first passes twenty-three attributes, the second twenty-two. Both add them in a fixed order
 * at caller-supplied sequence numbers, with the same filtering, virtualization, display, selection
 * and binding settings.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using CALVONOR.Shared.UI.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;

namespace __Blazor.GA.Shared.UI.Blazor.GaDropdownInput;

internal static class TypeInference
{
    public static void CreateRadzenDropDown_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1, int __seq2, bool __arg2, int __seq3, global::Radzen.FilterCaseSensitivity __arg3, int __seq4, System.Collections.IEnumerable __arg4, int __seq5, bool __arg5, int __seq6, Microsoft.AspNetCore.Components.EventCallback<global::Radzen.LoadDataArgs> __arg6, int __seq7, int __arg7, int __seq8, int __arg8, int __seq9, int __arg9, int __seq10, string __arg10, int __seq11, string __arg11, int __seq12, System.Object __arg12, int __seq13, Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.ElementReference> __arg13, int __seq14, bool __arg14, int __seq15, string __arg15, int __seq16, bool __arg16, int __seq17, Microsoft.AspNetCore.Components.EventCallback<System.Object> __arg17, int __seq18, bool __arg18, int __seq19, string __arg19, int __seq20, System.Object __arg20, int __seq21, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg21, int __seq22, System.Linq.Expressions.Expression<System.Func<TValue>> __arg22, int __seq23, System.Action<global::Radzen.Blazor.RadzenDropDown<TValue>> __arg23)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDropDown<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "AllowClear", __arg1);
        __builder.AddAttribute(__seq2, "AllowFiltering", __arg2);
        __builder.AddAttribute(__seq3, "FilterCaseSensitivity", __arg3);
        __builder.AddAttribute(__seq4, "Data", __arg4);
        __builder.AddAttribute(__seq5, "AllowVirtualization", __arg5);
        // LoadData hands the caller Radzen's LoadDataArgs, the base type that
        // GaLoadDataArgs.CreateFromRadzenArgs copies from.
        __builder.AddAttribute(__seq6, "LoadData", __arg6);
        // Count, PageSize and the overscan count are plain ints passed as given; both helpers set
        // them, with or without LoadData.
        __builder.AddAttribute(__seq7, "Count", __arg7);
        __builder.AddAttribute(__seq8, "PageSize", __arg8);
        __builder.AddAttribute(__seq9, "VirtualizationOverscanCount", __arg9);
        // TextProperty and ValueProperty are property names on the data items, used for the shown
        // text and the bound value.
        __builder.AddAttribute(__seq10, "TextProperty", __arg10);
        __builder.AddAttribute(__seq11, "ValueProperty", __arg11);
        // The lowercase name class is passed as object, so whatever value the caller supplies
        // reaches the component unchanged.
        __builder.AddAttribute(__seq12, "class", __arg12);
        __builder.AddAttribute(__seq13, "MouseEnter", __arg13);
        __builder.AddAttribute(__seq14, "Disabled", __arg14);
        __builder.AddAttribute(__seq15, "Placeholder", __arg15);
        __builder.AddAttribute(__seq16, "Multiple", __arg16);
        // Change reports the selection as object, separately from the TValue-typed ValueChanged.
        __builder.AddAttribute(__seq17, "Change", __arg17);
        // Chips and SelectAllText are sent on every render, whether or not Multiple is set.
        __builder.AddAttribute(__seq18, "Chips", __arg18);
        __builder.AddAttribute(__seq19, "SelectAllText", __arg19);
        // Value is object, so TValue is inferred from ValueChanged, ValueExpression and the
        // reference callback.
        __builder.AddAttribute(__seq20, "Value", __arg20);
        __builder.AddAttribute(__seq21, "ValueChanged", __arg21);
        __builder.AddAttribute(__seq22, "ValueExpression", __arg22);
        // Reference capture comes after every attribute, because the builder rejects attributes
        // once a non-attribute frame follows the open frame. The cast matches the component type
        // opened above.
        __builder.AddComponentReferenceCapture(__seq23, (__value) => {
            // This runs when the renderer attaches the component instance, so the caller's
            // reference is unset before the first render.
            __arg23((global::Radzen.Blazor.RadzenDropDown<TValue>)__value);
        }
        );
        __builder.CloseComponent();
    }
    /// <summary>
    /// Same as CreateRadzenDropDown_0 without LoadData, so the drop-down works from Data alone and
    /// the later sequence and argument numbers shift down by one.
    /// </summary>
    public static void CreateRadzenDropDown_1<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1, int __seq2, bool __arg2, int __seq3, global::Radzen.FilterCaseSensitivity __arg3, int __seq4, System.Collections.IEnumerable __arg4, int __seq5, bool __arg5, int __seq6, int __arg6, int __seq7, int __arg7, int __seq8, int __arg8, int __seq9, string __arg9, int __seq10, string __arg10, int __seq11, System.Object __arg11, int __seq12, Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.ElementReference> __arg12, int __seq13, bool __arg13, int __seq14, string __arg14, int __seq15, bool __arg15, int __seq16, Microsoft.AspNetCore.Components.EventCallback<System.Object> __arg16, int __seq17, bool __arg17, int __seq18, string __arg18, int __seq19, System.Object __arg19, int __seq20, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg20, int __seq21, System.Linq.Expressions.Expression<System.Func<TValue>> __arg21, int __seq22, System.Action<global::Radzen.Blazor.RadzenDropDown<TValue>> __arg22)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDropDown<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "AllowClear", __arg1);
        __builder.AddAttribute(__seq2, "AllowFiltering", __arg2);
        __builder.AddAttribute(__seq3, "FilterCaseSensitivity", __arg3);
        __builder.AddAttribute(__seq4, "Data", __arg4);
        __builder.AddAttribute(__seq5, "AllowVirtualization", __arg5);
        __builder.AddAttribute(__seq6, "Count", __arg6);
        __builder.AddAttribute(__seq7, "PageSize", __arg7);
        __builder.AddAttribute(__seq8, "VirtualizationOverscanCount", __arg8);
        __builder.AddAttribute(__seq9, "TextProperty", __arg9);
        __builder.AddAttribute(__seq10, "ValueProperty", __arg10);
        __builder.AddAttribute(__seq11, "class", __arg11);
        __builder.AddAttribute(__seq12, "MouseEnter", __arg12);
        __builder.AddAttribute(__seq13, "Disabled", __arg13);
        __builder.AddAttribute(__seq14, "Placeholder", __arg14);
        __builder.AddAttribute(__seq15, "Multiple", __arg15);
        __builder.AddAttribute(__seq16, "Change", __arg16);
        __builder.AddAttribute(__seq17, "Chips", __arg17);
        __builder.AddAttribute(__seq18, "SelectAllText", __arg18);
        __builder.AddAttribute(__seq19, "Value", __arg19);
        __builder.AddAttribute(__seq20, "ValueChanged", __arg20);
        __builder.AddAttribute(__seq21, "ValueExpression", __arg21);
        // Captures the instance exactly as the first helper does.
        __builder.AddComponentReferenceCapture(__seq22, (__value) => {
            __arg22((global::Radzen.Blazor.RadzenDropDown<TValue>)__value);
        }
        );
        __builder.CloseComponent();
    }
}
