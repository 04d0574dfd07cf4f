/*
 * Cascades a value of type TValue under a given name to the wrapped child content, with an IsFixed
 * flag set by the caller.
 */
using CALVONOR.Shared.UI.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;

namespace __Blazor.GA.Shared.UI.Blazor.GaEntityDetailsGroup;

internal static class TypeInference
{
    public static void CreateCascadingValue_0<TValue>(RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, string __arg1, int __seq2, bool __arg2, int __seq3, Microsoft.AspNetCore.Components.RenderFragment __arg3)
    {
        __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Value", __arg0);
        // A named cascading value reaches only cascading parameters that ask for the same name,
        // not those matched by type alone.
        __builder.AddAttribute(__seq1, "Name", __arg1);
        __builder.AddAttribute(__seq2, "IsFixed", __arg2);
        __builder.AddAttribute(__seq3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__arg3));
        __builder.CloseComponent();
    }
}
