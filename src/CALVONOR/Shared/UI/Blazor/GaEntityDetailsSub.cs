/*
 * Renders a Bootstrap-styled panel with an optional heading bar, an optional body and an optional
 * footer, building its render tree in code. The heading bar comes either entirely from
 * HeaderContent or, when only Heading text is set, from a title plus optional edit and action
 * links, comment and state labels, and a row of buttons. The body wraps ChildContent in a fixed
 * cascading value so descendants receive the Parent details object. Header buttons route through
 * HeaderButtonClick, which may ask for confirmation through the injected DialogService before
 * calling the button's own callback with the element reference captured during rendering.
 */
namespace CALVONOR.Shared.UI.Blazor
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Radzen;

    public class GaEntityDetailsSub : ComponentBase
    {
        [Inject]
        private DialogService DialogService { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string Heading { get; set; }

        [Parameter]
        public RenderFragment HeaderContent { get; set; }

        [Parameter]
        public RenderFragment HeaderActions { get; set; }

        [Parameter]
        public List<GaButtonInfo> HeaderButtons { get; set; } = new List<GaButtonInfo>();

        [Parameter]
        public RenderFragment FooterContent { get; set; }

        [Parameter]
        public EventCallback EditClickCallback { get; set; }

        [Parameter]
        public bool AllowEdit { get; set; }

        [Parameter]
        public bool IsEmpty { get; set; } = false;

        [Parameter]
        public string ActionIconCss { get; set; }

        [Parameter]
        public EventCallback ActionClickCallback { get; set; }

        [Parameter]
        public string StateIconCss { get; set; }

        [Parameter]
        public string StateText { get; set; }

        [Parameter]
        public string CommentText { get; set; }

        [Parameter]
        public string StateCSS { get; set; }

        [Parameter]
        public EventCallback StateIconClickCallback { get; set; }

        [Parameter]
        public GaEntityDetails ParentEntityDetails { get; set; }

        /// <summary>
        /// This is the value cascaded to ChildContent in the panel body.
        /// </summary>
        [Parameter]
        public GaEntityDetails Parent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals tied to each position in the code, not running
            // counters, so Blazor's diff can match elements across renders. The same numbers
            // repeat for every button in the loop below.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "panel panel-default ga-overview-panel details-overview");

            // HeaderContent wins outright: when it is set, Heading, the edit and action links, the
            // comment, the state label and the header buttons are all left out.
            if (HeaderContent != null)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "panel-heading d-flex justify-content-start");
                builder.AddContent(4, HeaderContent);
                builder.CloseElement();
            }
            else if (!string.IsNullOrWhiteSpace(Heading))
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "panel-heading d-flex justify-content-between");

                builder.OpenElement(7, "span");
                builder.AddAttribute(8, "class", "title-label");
                builder.AddAttribute(9, "title", Heading);
                builder.AddContent(10, Heading);

                // The pencil link needs both the AllowEdit flag and a bound callback. Either one
                // alone renders nothing.
                if (AllowEdit && EditClickCallback.HasDelegate)
                {
                    builder.OpenElement(11, "a");
                    builder.AddAttribute(12, "class", "ms-2");
                    builder.AddAttribute(13, "href", "#");
                    builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EditClickCallback));
                    // The href of "#" keeps the anchor clickable, and preventing the default click
                    // stops the browser from navigating to that fragment.
                    builder.AddEventPreventDefaultAttribute(15, "onclick", true);
                    builder.AddMarkupContent(16, "<span class=\"oi oi-pencil\"></span>");
                    builder.CloseElement();
                }

                // Only null hides the action link. An empty ActionIconCss still renders a link
                // whose icon span has an empty class.
                if (ActionIconCss != null && ActionClickCallback.HasDelegate)
                {
                    builder.OpenElement(17, "a");
                    builder.AddAttribute(18, "class", "ms-2");
                    builder.AddAttribute(19, "href", "#");
                    builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ActionClickCallback));
                    builder.AddEventPreventDefaultAttribute(21, "onclick", true);
                    builder.OpenElement(22, "span");
                    builder.AddAttribute(23, "class", ActionIconCss);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // Closes the title span, so the edit and action links sit inside it, next to the
                // heading text.
                builder.CloseElement();

                // Comment and state text use IsNullOrEmpty, so a whitespace-only value still
                // renders a label, unlike Heading, which uses IsNullOrWhiteSpace.
                if (!string.IsNullOrEmpty(CommentText))
                {
                    builder.OpenElement(24, "span");
                    builder.AddAttribute(25, "class", "comment-label");
                    builder.AddAttribute(26, "title", CommentText);
                    builder.AddContent(27, CommentText);
                    builder.CloseElement();
                }

                if (!string.IsNullOrEmpty(StateText))
                {
                    // With a bound callback the state label is a clickable anchor; otherwise it is
                    // a plain span with the same class, icon and text.
                    if (StateIconClickCallback.HasDelegate)
                    {
                        builder.OpenElement(28, "a");
                        // Concatenating a null StateCSS yields "state-label " with a trailing
                        // space, so the label keeps its base class.
                        builder.AddAttribute(29, "class", "state-label " + StateCSS);
                        builder.AddAttribute(30, "href", "#");
                        builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StateIconClickCallback));
                        builder.AddEventPreventDefaultAttribute(32, "onclick", true);
                        builder.OpenElement(33, "i");
                        builder.AddAttribute(34, "class", StateIconCss);
                        builder.CloseElement();
                        builder.AddContent(35, StateText);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(36, "span");
                        builder.AddAttribute(37, "class", "state-label " + StateCSS);
                        builder.OpenElement(38, "i");
                        builder.AddAttribute(39, "class", StateIconCss);
                        builder.CloseElement();
                        // Adds literal whitespace between the icon and the text. This happens only
                        // in the non-clickable variant.
                        builder.AddMarkupContent(40, "\r\n                        ");
                        builder.AddContent(41, StateText);
                        builder.CloseElement();
                    }
                }

                // The right-aligned wrapper appears when there is at least one button or a
                // HeaderActions fragment. The fragment renders before the buttons.
                if (HeaderButtons.Any() || HeaderActions != null)
                {
                    builder.OpenElement(42, "div");
                    builder.AddAttribute(43, "class", "d-flex justify-content-end");
                    builder.AddContent(44, HeaderActions);

                    foreach (var button in HeaderButtons)
                    {
                        builder.OpenElement(45, "button");
                        builder.AddAttribute(46, "class", "btn btn-primary ms-2");
                        builder.AddAttribute(47, "type", "button");
                        // The foreach variable is fresh on each iteration, so each handler passes
                        // its own GaButtonInfo rather than the last one.
                        builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, args => HeaderButtonClick(button)));
                        // Stores the rendered button's ElementReference on the GaButtonInfo.
                        // HeaderButtonClick later hands this reference to ClickCallBack.
                        builder.AddElementReferenceCapture(49, elementRef => button.Ref = elementRef);
                        builder.AddContent(50, button.Text);
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            if (!IsEmpty)
            {
                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "panel-body");
                builder.OpenElement(53, "div");
                builder.AddAttribute(54, "class", "row g-0");
                // With IsFixed set, Blazor does not track changes to the cascaded value.
                // Descendants keep the Parent they received when they first subscribed, even if it
                // is later replaced.
                builder.OpenComponent<CascadingValue<GaEntityDetails>>(55);
                builder.AddAttribute(56, "Value", Parent);
                builder.AddAttribute(57, "IsFixed", true);
                builder.AddAttribute(58, "ChildContent", (RenderFragment)(childBuilder =>
                {
                    childBuilder.AddContent(59, ChildContent);
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            // The footer is independent of IsEmpty and the heading, so a panel can show only a
            // footer.
            if (FooterContent != null)
            {
                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "panel-footer");
                builder.OpenElement(62, "div");
                builder.AddAttribute(63, "class", "row");
                builder.AddContent(64, FooterContent);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Runs as fire-and-forget from the click handler, so the render does not await the dialog
        /// or the callback.
        /// </summary>
        private protected async void HeaderButtonClick(GaButtonInfo buttonInfo)
        {
            // Starts as true so buttons without an AreYouSureMessage run their callback at once,
            // without a dialog.
            bool? confirm = true;
            if (!string.IsNullOrWhiteSpace(buttonInfo.AreYouSureMessage))
            {
                // The dialog offers Yes and No. Any result other than true, including null, falls
                // through without invoking the callback.
                confirm = await DialogService.Confirm(buttonInfo.AreYouSureMessage, buttonInfo.AreYouSureHeading,
                    new ConfirmOptions { OkButtonText = "Yes", CancelButtonText = "No" });
            }

            if (confirm == true)
            {
                // A button with no ClickCallBack does nothing after confirmation. Otherwise the
                // callback receives the element reference captured at render time.
                buttonInfo.ClickCallBack?.Invoke(buttonInfo.Ref);
            }
        }
    }
}
