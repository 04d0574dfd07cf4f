/*
 * Provides a typed cascading value to the child content it wraps, with the caller deciding whether
 * it is fixed.
 */
using CALVONOR.Shared.UI.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GA.Shared.UI.Blazor.GaEditGroupPanel;

internal static class TypeInference
{
    public static void CreateCascadingValue_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, bool __arg1, int __seq2, Microsoft.AspNetCore.Components.RenderFragment __arg2)
    {
        __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Value", __arg0);
        __builder.AddAttribute(__seq1, "IsFixed", __arg1);
        // ChildContent is cast to RenderFragment, the delegate type the cascading value renders
        // below itself.
        __builder.AddAttribute(__seq2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__arg2));
        __builder.CloseComponent();
    }
}
