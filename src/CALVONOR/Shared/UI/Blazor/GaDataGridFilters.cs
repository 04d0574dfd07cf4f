/*
 * Lays out the filter controls given as ChildContent in a row fixed at 1.5em high, inside a
 * full-width column that pushes them to the right end and aligns them on a common text baseline.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaDataGridFilters : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "row");
            __builder.AddAttribute(2, "style", "height:1.5em");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "col-md-12 d-flex justify-content-end align-items-baseline");
            __builder.AddContent(5, ChildContent);
            __builder.CloseElement();
            __builder.CloseElement();
        }

    }
}
