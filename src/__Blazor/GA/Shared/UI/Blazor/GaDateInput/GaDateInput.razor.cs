/*
 * Adds a Radzen date picker of value type TValue to a render tree through six helpers that fall
 * into three attribute sets. The first set is complete, with time display, step sizes and
 * TimeOnly. The second is the same set without TimeOnly. The third is a basic set ending at
 * Disabled. The fourth to sixth helpers repeat the first to third frame for frame. Each helper
 * opens the component, adds its attributes in a fixed order at caller-supplied sequence numbers,
 * and closes it; attributes it leaves out keep the picker's own defaults.
 */
using System;
using System.Linq.Expressions;
using CALVONOR.Shared.UI.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GA.Shared.UI.Blazor.GaDateInput;

internal static class TypeInference
{
    /// <summary>
    /// Sets all twelve attributes. This helper and CreateRadzenDatePicker_3 are the only ones that
    /// pass TimeOnly.
    /// </summary>
    public static void CreateRadzenDatePicker_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, System.Object __arg1, int __seq2, System.Linq.Expressions.Expression<System.Func<TValue>> __arg2, int __seq3, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, string __arg4, int __seq5, string __arg5, int __seq6, bool __arg6, int __seq7, bool __arg7, int __seq8, bool __arg8, int __seq9, string __arg9, int __seq10, string __arg10, int __seq11, bool __arg11)
    {
        // seq numbers the component frame itself. Each attribute gets its own number so the
        // renderer can match frames between renders.
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        // Value is boxed as object. TValue is taken from the ValueExpression and ValueChanged
        // arguments instead.
        __builder.AddAttribute(__seq1, "Value", __arg1);
        // ValueExpression points at the bound member, which lets form validation find the field
        // being edited.
        __builder.AddAttribute(__seq2, "ValueExpression", __arg2);
        // ValueChanged is typed EventCallback<TValue>, so the callback gets the chosen value in
        // the bound type.
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        // DateFormat and Style are plain strings passed through unchanged.
        __builder.AddAttribute(__seq4, "DateFormat", __arg4);
        __builder.AddAttribute(__seq5, "Style", __arg5);
        __builder.AddAttribute(__seq6, "Disabled", __arg6);
        // ShowTime and ShowSeconds are independent flags, and both are sent even when false.
        __builder.AddAttribute(__seq7, "ShowTime", __arg7);
        __builder.AddAttribute(__seq8, "ShowSeconds", __arg8);
        // Both step values are passed as strings, unchanged; parsing them is left to the picker.
        __builder.AddAttribute(__seq9, "HoursStep", __arg9);
        __builder.AddAttribute(__seq10, "MinutesStep", __arg10);
        // TimeOnly is the last attribute here; without it this helper would match
        // CreateRadzenDatePicker_1.
        __builder.AddAttribute(__seq11, "TimeOnly", __arg11);
        // All attributes must come before CloseComponent, because the builder accepts an attribute
        // only directly after the open frame or another attribute.
        __builder.CloseComponent();
    }
    /// <summary>
    /// Eleven attributes: the complete set minus TimeOnly.
    /// </summary>
    public static void CreateRadzenDatePicker_1<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, System.Object __arg1, int __seq2, System.Linq.Expressions.Expression<System.Func<TValue>> __arg2, int __seq3, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, string __arg4, int __seq5, string __arg5, int __seq6, bool __arg6, int __seq7, bool __arg7, int __seq8, bool __arg8, int __seq9, string __arg9, int __seq10, string __arg10)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueExpression", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "DateFormat", __arg4);
        __builder.AddAttribute(__seq5, "Style", __arg5);
        __builder.AddAttribute(__seq6, "Disabled", __arg6);
        __builder.AddAttribute(__seq7, "ShowTime", __arg7);
        __builder.AddAttribute(__seq8, "ShowSeconds", __arg8);
        __builder.AddAttribute(__seq9, "HoursStep", __arg9);
        __builder.AddAttribute(__seq10, "MinutesStep", __arg10);
        __builder.CloseComponent();
    }
    /// <summary>
    /// Seven attributes, stopping at Disabled, so time display and step sizes are not set.
    /// </summary>
    public static void CreateRadzenDatePicker_2<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, System.Object __arg1, int __seq2, System.Linq.Expressions.Expression<System.Func<TValue>> __arg2, int __seq3, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, string __arg4, int __seq5, string __arg5, int __seq6, bool __arg6)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueExpression", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "DateFormat", __arg4);
        __builder.AddAttribute(__seq5, "Style", __arg5);
        __builder.AddAttribute(__seq6, "Disabled", __arg6);
        __builder.CloseComponent();
    }
    /// <summary>
    /// Frame for frame the same as CreateRadzenDatePicker_0, including TimeOnly.
    /// </summary>
    public static void CreateRadzenDatePicker_3<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, System.Object __arg1, int __seq2, System.Linq.Expressions.Expression<System.Func<TValue>> __arg2, int __seq3, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, string __arg4, int __seq5, string __arg5, int __seq6, bool __arg6, int __seq7, bool __arg7, int __seq8, bool __arg8, int __seq9, string __arg9, int __seq10, string __arg10, int __seq11, bool __arg11)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueExpression", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "DateFormat", __arg4);
        __builder.AddAttribute(__seq5, "Style", __arg5);
        __builder.AddAttribute(__seq6, "Disabled", __arg6);
        __builder.AddAttribute(__seq7, "ShowTime", __arg7);
        __builder.AddAttribute(__seq8, "ShowSeconds", __arg8);
        __builder.AddAttribute(__seq9, "HoursStep", __arg9);
        __builder.AddAttribute(__seq10, "MinutesStep", __arg10);
        __builder.AddAttribute(__seq11, "TimeOnly", __arg11);
        // Closing here ends the component frame; later builder calls belong to the enclosing
        // frame.
        __builder.CloseComponent();
    }
    /// <summary>
    /// Same as CreateRadzenDatePicker_1: the complete set without TimeOnly.
    /// </summary>
    public static void CreateRadzenDatePicker_4<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, System.Object __arg1, int __seq2, System.Linq.Expressions.Expression<System.Func<TValue>> __arg2, int __seq3, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, string __arg4, int __seq5, string __arg5, int __seq6, bool __arg6, int __seq7, bool __arg7, int __seq8, bool __arg8, int __seq9, string __arg9, int __seq10, string __arg10)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueExpression", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "DateFormat", __arg4);
        __builder.AddAttribute(__seq5, "Style", __arg5);
        __builder.AddAttribute(__seq6, "Disabled", __arg6);
        __builder.AddAttribute(__seq7, "ShowTime", __arg7);
        __builder.AddAttribute(__seq8, "ShowSeconds", __arg8);
        __builder.AddAttribute(__seq9, "HoursStep", __arg9);
        __builder.AddAttribute(__seq10, "MinutesStep", __arg10);
        __builder.CloseComponent();
    }
    /// <summary>
    /// Same seven attributes as CreateRadzenDatePicker_2.
    /// </summary>
    public static void CreateRadzenDatePicker_5<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, System.Object __arg1, int __seq2, System.Linq.Expressions.Expression<System.Func<TValue>> __arg2, int __seq3, Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, string __arg4, int __seq5, string __arg5, int __seq6, bool __arg6)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Name", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueExpression", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "DateFormat", __arg4);
        __builder.AddAttribute(__seq5, "Style", __arg5);
        __builder.AddAttribute(__seq6, "Disabled", __arg6);
        __builder.CloseComponent();
    }
}
