/*
 * Renders its child content inside a single div with the "row" class, so wrapped inputs lay out as
 * one grid row.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace CALVONOR.Shared.UI.Blazor;

public class GaInputForm : ComponentBase
{
    [Parameter] public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "row");
        // Child content goes in unchanged; a null fragment leaves the row empty.
        __builder.AddContent(2, ChildContent);
        __builder.CloseElement();
    }
}
