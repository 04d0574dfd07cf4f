/*
 * Shows a small Radzen dialog of menu entries for one item. The component draws nothing where it
 * is placed. Open builds the dialog body: the given title, then ChildContent wrapped in two
 * cascading values, the item and the dialog service. GaPopUpMenuItem children read these to close
 * the dialog and report their click.
 */
using Microsoft.AspNetCore.Components;
using Radzen;
using System.Threading.Tasks;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaPopUpMenu<TItem> : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Inject]
        private DialogService DialogService { get; set; }

        /// <summary>
        /// Renders nothing; the menu content exists only inside the dialog that Open creates.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }

        public async Task Open(string title, TItem item)
        {
            // The dialog header is always "Row Actions"; the title argument appears as a line in
            // the body instead.
            await DialogService.OpenAsync("Row Actions", ds =>
            builder =>
            {
                builder.OpenElement(0, "div");
                builder.OpenElement(1, "div");
                builder.AddAttribute(2, "class", "row");
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "col-md-12");
                builder.AddAttribute(5, "style", "padding-bottom:0.5em");
                builder.OpenElement(6, "span");
                builder.AddContent(7, title);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(8, "\r\n        ");
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "row");
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "col-md-12");
                // The item cascades outermost and the DialogService inside it, so both reach every
                // menu item in ChildContent.
                __Blazor.GA.Shared.UI.Blazor.GaPopUpMenu.TypeInference.CreateCascadingValue_0<TItem>(builder, 13, 14, item, 15, (itemBuilder) =>
                {
                    __Blazor.GA.Shared.UI.Blazor.GaPopUpMenu.TypeInference.CreateCascadingValue_1<DialogService>(itemBuilder, 16, 17, ds, 18, (contentBuilder) =>
                    {
                        contentBuilder.AddContent(19, ChildContent);
                    }
                    );
                }
                );
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
                , new DialogOptions() { Width = "15em", ShowTitle = true, ShowClose = true });
        }
    }
}
