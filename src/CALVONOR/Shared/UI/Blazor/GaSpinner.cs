/*
 * Overlays a centred loading spinner while GaSpinnerService asks for it. It subscribes to the
 * service's show and hide events on initialisation, and each handler sets IsVisible and
 * re-renders. Dispose removes the same handlers.
 */
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaSpinner : ComponentBase, IDisposable
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The style block is rendered every time, whether the spinner is visible or not; only
            // the container div depends on IsVisible.
            __builder.AddMarkupContent(0, "<style>\r\n    .spinner-container {\r\n        display: flex;\r\n        flex-direction: column;\r\n        position: fixed;\r\n        z-index: 999;\r\n        top: 50%;\r\n        left: 50%;\r\n    }\r\n</style>");
            if (IsVisible)
            {
                __builder.OpenElement(1, "div");
                __builder.AddAttribute(2, "class", "spinner-container");
                __builder.OpenComponent<Faso.Blazor.SpinKit.SpinKitCircle>(3);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
        }

        protected bool IsVisible { get; set; }
        [Inject]
        private CALVONOR.Shared.UI.Blazor.Services.GaSpinnerService SpinnerService { get; set; }

        protected override void OnInitialized()
        {
            SpinnerService.OnShow += ShowSpinner;
            SpinnerService.OnHide += HideSpinner;
        }

        public void ShowSpinner()
        {
            IsVisible = true;
            StateHasChanged();
        }

        public void HideSpinner()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Unsubscribing stops the service from calling StateHasChanged on a component that has
        /// left the page.
        /// </summary>
        public void Dispose()
        {
            SpinnerService.OnShow -= ShowSpinner;
            SpinnerService.OnHide -= HideSpinner;
        }
    }
}
