/*
 * Renders a ul styled as Bootstrap nav tabs with an ARIA tablist role. It passes this component
 * instance and a true flag to a helper that renders the child content inside the list.
 */
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaEntityNav : ComponentBase
    {
        [Parameter]
        public string SelectedTab { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            __builder.AddAttribute(1, "class", "nav nav-tabs");
            __builder.AddAttribute(2, "role", "tablist");
            __Blazor.GA.Shared.UI.Blazor.GaEntityNav.TypeInference.CreateCascadingValue_0(__builder, 3, 4, this, 5, true, 6, (__builder2) => {
                __builder2.AddContent(7, ChildContent);
            }
            );
            __builder.CloseElement();
        }
    }
}
