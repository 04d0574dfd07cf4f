/*
 * One entry in a GaPopUpMenu dialog, rendered as a full-width button followed by a line break. It
 * relies on the item and DialogService that the menu cascades. An enabled click closes the dialog
 * and then passes that item to ClickCallback.
 */
using Microsoft.AspNetCore.Components;
using Radzen;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaPopUpMenuItem<TItem> : ComponentBase
    {
        [Parameter]
        public EventCallback<TItem> ClickCallback { get; set; }

        [Parameter]
        public string MenuText { get; set; }

        [Parameter]
        public bool Disabled { get; set; } = false;

        [CascadingParameter]
        public TItem item { get; set; }

        [CascadingParameter]
        public DialogService ds { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // A disabled entry renders a button with the disabled attribute and no click handler,
            // so it cannot fire ClickCallback.
            if (!Disabled)
            {
                __builder.OpenElement(0, "button");
                __builder.AddAttribute(1, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Click));
                __builder.AddAttribute(2, "class", "btn btn-primary");
                __builder.AddAttribute(3, "style", "width:100%;font-size:80%");
                __builder.AddContent(4, MenuText);
                __builder.CloseElement();
                __builder.AddMarkupContent(5, "<br>");
            }
            else
            {
                __builder.OpenElement(6, "button");
                __builder.AddAttribute(7, "class", "btn btn-primary disabled");
                __builder.AddAttribute(8, "disabled");
                __builder.AddAttribute(9, "style", "width:100%;font-size:80%");
                __builder.AddContent(10, MenuText);
                __builder.CloseElement();
                __builder.AddMarkupContent(11, "<br>");
            }
        }

        /// <summary>
        /// ds is null when the entry is rendered outside a GaPopUpMenu dialog, and Close would then
        /// throw. The dialog is closed before the callback runs.
        /// </summary>
        private async void Click()
        {
            ds.Close();

            await ClickCallback.InvokeAsync(item);
        }
    }
}
