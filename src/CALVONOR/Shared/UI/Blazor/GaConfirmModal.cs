/*
 * Shows a yes/no confirmation dialog, built as modal markup. Open stores the title, description,
 * both callbacks and one argument object, then makes the dialog visible and requests a render. The
 * Yes button runs Confirm, while the No button and the header close button run Cancel. Each of
 * these hides the dialog and then invokes its callback with the stored argument. While the dialog
 * is hidden, nothing is rendered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaConfirmModal : ComponentBase
    {
        /// <summary>
        /// While this is false, BuildRenderTree returns before emitting anything, so the dialog and
        /// its backdrop appear and disappear together.
        /// </summary>
        private bool _visible;
        private string _title;
        private string _description;
        private Action<object> _confirmCallBack;
        private Action<object> _cancelCallBack;
        private object _callBackArgs;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (!_visible) return;
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "modal Show");
            __builder.AddAttribute(2, "tabindex", "-1");
            __builder.AddAttribute(3, "role", "dialog");
            __builder.AddAttribute(4, "style", "display:block;");
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "modal-dialog");
            __builder.AddAttribute(7, "role", "document");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "modal-content");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "modal-header");
            __builder.OpenElement(12, "h5");
            __builder.AddAttribute(13, "class", "modal-title");
            __builder.AddContent(14, _title);
            __builder.CloseElement();
            __builder.OpenElement(15, "button");
            __builder.AddAttribute(16, "type", "button");
            __builder.AddAttribute(17, "class", "btn-close");
            __builder.AddAttribute(18, "aria-label", "Close");
            // The close button shares Cancel with the No button, so dismissing from the header
            // behaves exactly like answering No.
            __builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "modal-body");
            __builder.AddContent(22, _description);
            __builder.CloseElement();
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "modal-footer");
            __builder.OpenElement(25, "button");
            __builder.AddAttribute(26, "type", "button");
            __builder.AddAttribute(27, "class", "btn btn-primary");
            __builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
            __builder.AddContent(29, "Yes");
            __builder.CloseElement();
            __builder.OpenElement(30, "button");
            __builder.AddAttribute(31, "type", "button");
            __builder.AddAttribute(32, "class", "btn btn-primary");
            __builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            __builder.AddContent(34, "No");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // The backdrop is a sibling that follows the dialog, and it is emitted only on visible
            // renders.
            __builder.AddMarkupContent(35, "<div class=\"modal-backdrop fade show\"></div>");
        }

        /// <summary>
        /// Every call replaces all stored state, so a second Open before the user answers discards
        /// the first callbacks. When cancelCallBack is omitted, Cancel only hides the dialog. When
        /// callBackArgs is omitted, the callbacks receive null.
        /// </summary>
        public void Open(string title, string description, Action<object> confirmCallBack, Action<object> cancelCallBack = null, object callBackArgs = null)
        {
            _title = title;
            _description = description;
            _confirmCallBack = confirmCallBack;
            _cancelCallBack = cancelCallBack;
            _callBackArgs = callBackArgs;
            _visible = true;
            // A render is requested explicitly because this method can be called through a
            // component reference, where no automatic render follows.
            StateHasChanged();
        }

        private void Confirm()
        {
            // Hiding before invoking means a callback may call Open again for a follow-up
            // question, and the dialog then stays visible.
            _visible = false;
            _confirmCallBack?.Invoke(_callBackArgs);
        }

        private void Cancel()
        {
            _visible = false;
            _cancelCallBack?.Invoke(_callBackArgs);
        }
    }
}
