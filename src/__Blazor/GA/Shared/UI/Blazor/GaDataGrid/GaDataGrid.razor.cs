/*
 * Places a Radzen check box of value type TValue in a render tree, setting TriState and Value at
 * the sequence numbers the caller passes. C# infers TValue from the value argument, so callers
 * need not name it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Radzen;
using Radzen.Blazor;

namespace __Blazor.GA.Shared.UI.Blazor.GaDataGrid;

internal static class TypeInference
{
    public static void CreateRadzenCheckBox_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, bool __arg0, int __seq1, TValue __arg1)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenCheckBox<TValue>>(seq);
        __builder.AddAttribute(__seq0, "TriState", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.CloseComponent();
    }
    /// <summary>
    /// Emits exactly the same frames as CreateRadzenCheckBox_0.
    /// </summary>
    public static void CreateRadzenCheckBox_1<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, bool __arg0, int __seq1, TValue __arg1)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenCheckBox<TValue>>(seq);
        __builder.AddAttribute(__seq0, "TriState", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.CloseComponent();
    }
}
