/*
 * Wraps whatever content the parent places inside it in a single div with the col-md-12 grid
 * class, and adds no behaviour or state of its own.
 */
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaModalHTML : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col-md-12");
            __builder.AddContent(2, ChildContent);
            __builder.CloseElement();
        }
    }
}
