/*
 * Adds a Radzen list box of value type TValue to a render tree with fourteen attributes:
 * filtering, data and display settings, a change handler, selection and read-only flags, and a
 * two-way value binding.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;

namespace __Blazor.GA.Shared.UI.Blazor.GaListBox;

internal static class TypeInference
{
    public static void CreateRadzenListBox_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, bool __arg1, int __seq2, global::Radzen.FilterCaseSensitivity __arg2, int __seq3, bool __arg3, int __seq4, System.Collections.IEnumerable __arg4, int __seq5, string __arg5, int __seq6, string __arg6, int __seq7, string __arg7, int __seq8, Microsoft.AspNetCore.Components.EventCallback<System.Object> __arg8, int __seq9, bool __arg9, int __seq10, bool __arg10, int __seq11, System.Object __arg11, int __seq12, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg12, int __seq13, System.Linq.Expressions.Expression<System.Func<TValue>> __arg13)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenListBox<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "AllowFiltering", __arg1);
        __builder.AddAttribute(__seq2, "FilterCaseSensitivity", __arg2);
        // Disabled and ReadOnly are sent as separate flags, both on every render.
        __builder.AddAttribute(__seq3, "Disabled", __arg3);
        __builder.AddAttribute(__seq4, "Data", __arg4);
        // TextProperty and ValueProperty name properties on the items in Data.
        __builder.AddAttribute(__seq5, "TextProperty", __arg5);
        __builder.AddAttribute(__seq6, "ValueProperty", __arg6);
        __builder.AddAttribute(__seq7, "Style", __arg7);
        __builder.AddAttribute(__seq8, "Change", __arg8);
        __builder.AddAttribute(__seq9, "Multiple", __arg9);
        __builder.AddAttribute(__seq10, "ReadOnly", __arg10);
        // Value is object; TValue comes from ValueChanged and ValueExpression, and Change
        // separately reports the selection as object.
        __builder.AddAttribute(__seq11, "Value", __arg11);
        __builder.AddAttribute(__seq12, "ValueChanged", __arg12);
        // ValueExpression identifies the bound member for form validation.
        __builder.AddAttribute(__seq13, "ValueExpression", __arg13);
        __builder.CloseComponent();
    }
}
