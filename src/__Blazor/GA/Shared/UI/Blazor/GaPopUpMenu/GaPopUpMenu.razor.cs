/*
 * Wraps child content in a cascading value of type TValue through two identical helpers that set
 * only Value and ChildContent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace __Blazor.GA.Shared.UI.Blazor.GaPopUpMenu; 

internal static class TypeInference
{
    public static void CreateCascadingValue_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, Microsoft.AspNetCore.Components.RenderFragment __arg1)
    {
        __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
        // IsFixed is not set, so it keeps its default of false, and descendants are re-rendered
        // when a new value is passed in.
        __builder.AddAttribute(__seq0, "Value", __arg0);
        __builder.AddAttribute(__seq1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__arg1));
        __builder.CloseComponent();
    }
    /// <summary>
    /// Same frames as CreateCascadingValue_0.
    /// </summary>
    public static void CreateCascadingValue_1<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, Microsoft.AspNetCore.Components.RenderFragment __arg1)
    {
        __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Value", __arg0);
        __builder.AddAttribute(__seq1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__arg1));
        __builder.CloseComponent();
    }
}
