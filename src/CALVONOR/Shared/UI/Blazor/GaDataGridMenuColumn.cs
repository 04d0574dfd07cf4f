/*
 * Adds a RadzenDataGridColumn with sorting and filtering turned off, whose cells each hold a small
 * centred "..." button; clicking a button passes that row's item to ClickCallBack.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;
using Radzen;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaDataGridMenuColumn<TItem> : ComponentBase
    {

        [Parameter]
        public string Title { get; set; }

        [Parameter]
        public string Width { get; set; }

        [Parameter]
        public EventCallback<TItem> ClickCallBack { get; set; }

        [Parameter]
        public bool Frozen { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<RadzenDataGridColumn<TItem>>(0);
            __builder.AddAttribute(1, "Title", Title);
            __builder.AddAttribute(2, "Width", Width);
            __builder.AddAttribute(3, "Sortable", false);
            __builder.AddAttribute(4, "Filterable", false);
            __builder.AddAttribute(5, "TextAlign", TextAlign.Center);
            __builder.AddAttribute(6, "Frozen", Frozen);
            __builder.AddAttribute(7, "Template", (RenderFragment<TItem>)(rowData => __builder2 =>
            {
                __builder2.OpenComponent<RadzenButton>(0);
                // Stopping propagation keeps the button click from reaching the row underneath, so
                // only ClickCallBack reacts.
                __builder2.AddEventStopPropagationAttribute(1, "onclick", true);
                __builder2.AddAttribute(2, "Style", "padding:0px 5px 0px 5px;height:1.2em");
                // The lambda captures rowData from the Template, so each button reports its own
                // row; the callback is created with this component as receiver, which re-renders
                // it after the call.
                __builder2.AddAttribute(3, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClickCallBack.InvokeAsync(rowData)));
                __builder2.AddAttribute(4, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.AddContent(0, "...");
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    }
}
