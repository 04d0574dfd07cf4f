/*
 * Adds a Radzen drop-down to a render tree with a style, a change handler, data, clear and
 * multi-select flags and a two-way value binding, each at a caller-chosen sequence number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;

namespace __Blazor.GA.Shared.UI.Blazor.GaDataGridColumn;

internal static class TypeInference
{
    public static void CreateRadzenDropDown_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, Microsoft.AspNetCore.Components.EventCallback<System.Object> __arg1, int __seq2, System.Collections.IEnumerable __arg2, int __seq3, bool __arg3, int __seq4, bool __arg4, int __seq5, System.Object __arg5, int __seq6, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg6, int __seq7, System.Linq.Expressions.Expression<System.Func<TValue>> __arg7)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDropDown<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Style", __arg0);
        // Change reports the new selection as object, separately from the typed ValueChanged
        // callback.
        __builder.AddAttribute(__seq1, "Change", __arg1);
        __builder.AddAttribute(__seq2, "Data", __arg2);
        __builder.AddAttribute(__seq3, "AllowClear", __arg3);
        __builder.AddAttribute(__seq4, "Multiple", __arg4);
        // Value arrives as object, so TValue is fixed by the ValueChanged callback and
        // ValueExpression, not by Value.
        __builder.AddAttribute(__seq5, "Value", __arg5);
        __builder.AddAttribute(__seq6, "ValueChanged", __arg6);
        __builder.AddAttribute(__seq7, "ValueExpression", __arg7);
        __builder.CloseComponent();
    }
}
