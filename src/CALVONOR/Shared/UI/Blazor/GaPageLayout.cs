/*
 * Lays out a page as a row with a main column and an optional Actions side panel, with breadcrumbs
 * and Radzen notification and dialog hosts rendered above it. Column classes are kept in fields
 * and recomputed by FormatLayout from two flags. _hasActions is set only when something calls
 * ActionAdded, and _hideActions is toggled by the panel's X link and the Show Actions button. The
 * layout passes itself to the Actions content through a cascading value, so action components can
 * reach this instance and report themselves.
 */
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaPageLayout : ComponentBase
    {
        [Parameter]
        public string PageTitle { get; set; }

        [Parameter]
        public RenderFragment MainPageArea { get; set; }

        [Parameter]
        public RenderFragment Actions { get; set; }

        [Parameter]
        public RenderFragment BreadCrumbs { get; set; }

        [Parameter]
        public EventCallback<bool> VisibleChanged { get; set; }

        /// <summary>
        /// Hides the whole row with display:none instead of removing it from the render tree, so
        /// the main area and the actions stay rendered while hidden.
        /// </summary>
        [Parameter]
        public bool Visible { get; set; } = true;

        /// <summary>
        /// Shoul the actions have a hide button
        /// </summary>
        [Parameter]
        public bool ActionsHideEnabled { get; set; } = true;

        /// <summary>
        /// True while the user has collapsed the Actions panel; it starts false, so the panel first
        /// appears expanded.
        /// </summary>
        bool _hideActions = false;
        /// <summary>
        /// OnInitialized replaces this value before the first render, so the gaMainPage class set
        /// here does not reach the markup.
        /// </summary>
        string mainPageClass = "gaMainPage col-md-10 col-sm-10";
        /// <summary>
        /// Stays d-none until an action reports itself. FormatLayout then changes it to the
        /// side-column class and never sets it back.
        /// </summary>
        string actionsClass = "d-none";

        protected override void OnInitialized()
        {
            FormatLayout();
        }

        /// <summary>
        /// Derives both column classes from the flags. With actions shown, main gets col-md-10 and
        /// actions get col-md-2, which fill the 12-column row. With no actions, or with them
        /// hidden, main widens to col-md-12. A hidden panel is left out of the markup by
        /// BuildRenderTree, not hidden by its class.
        /// </summary>
        private void FormatLayout()
        {
            if (_hasActions)
            {
                actionsClass = "col-md-2 col-sm-2";
            }

            if (_hideActions || !_hasActions)
            {
                mainPageClass = "col-md-12 col-sm-12";
            }
            else
            {
                mainPageClass = "col-md-10 col-sm-10";
            }
        }

        /// <summary>
        /// Called from the Show Actions button. The event callback re-renders the component
        /// afterwards, so no explicit StateHasChanged is needed here, unlike in ActionAdded.
        /// </summary>
        private void ShowActions()
        {
            _hideActions = false;
            FormatLayout();
        }

        private void HideActions()
        {
            _hideActions = true;
            FormatLayout();
        }

        /// <summary>
        /// Set once an action registers and never cleared, so the layout keeps room for actions for
        /// the component's lifetime.
        /// </summary>
        bool _hasActions;
        /// <summary>
        /// Entry point for action content to announce itself. StateHasChanged is called because
        /// this runs outside this component's own event handlers, so the new column classes would
        /// otherwise not be rendered.
        /// </summary>
        public void ActionAdded(GaActionLink action)
        {
            _hasActions = true;
            FormatLayout();
            StateHasChanged();
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddContent(0, BreadCrumbs);
            __builder.AddMarkupContent(1, "\r\n");
            // Puts Radzen dialogs at z-index 3000 and the notification host just above them at
            // 3001, so notifications appear over open dialogs.
            __builder.AddMarkupContent(2, "<style>\r\n    .rz-dialog-wrapper {\r\n        z-index: 3000;\r\n    }\r\n</style>\r\n");
            __builder.OpenComponent<Radzen.Blazor.RadzenNotification>(3);
            __builder.AddAttribute(4, "Style", "z-index:3001");
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n");
            __builder.OpenComponent<Radzen.Blazor.RadzenDialog>(6);
            __builder.CloseComponent();
            __builder.AddMarkupContent(7, "\r\n");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "row");
            __builder.AddAttribute(10, "style", Visible ? "" : "display:none");
            // The floating Show Actions button appears only while the panel is collapsed and there
            // is Actions content to bring back.
            if (_hideActions && Actions != null)
            {
                __builder.OpenElement(11, "button");
                __builder.AddAttribute(12, "style", "position:absolute;right:1em;top:5em;z-index:100000;font-weight:80%;padding:3px;width:10em");
                __builder.AddAttribute(13, "class", "btn btn-primary");
                __builder.AddAttribute(14, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ShowActions));
                __builder.AddContent(15, "Show Actions");
                __builder.CloseElement();
            }
            __builder.OpenElement(16, "div");
            __builder.AddAttribute(17, "class", mainPageClass);
            // A null, empty or whitespace title renders no heading row at all.
            if (!string.IsNullOrWhiteSpace(PageTitle))
            {
                __builder.OpenElement(18, "div");
                __builder.AddAttribute(19, "class", "row");
                __builder.OpenElement(20, "div");
                __builder.AddAttribute(21, "class", "col-md-12");
                __builder.OpenElement(22, "h4");
                __builder.AddContent(23, PageTitle);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "row");
            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "col-md-12");
            __builder.AddContent(28, MainPageArea);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // If Actions is supplied but nothing has called ActionAdded, this wrapper keeps the
            // d-none class and stays invisible, while main stays col-md-12.
            if (!_hideActions && Actions != null)
            {
                __builder.OpenElement(29, "div");
                __builder.AddAttribute(30, "class", actionsClass);
                __builder.OpenElement(31, "div");
                __builder.AddAttribute(32, "class", "panel panel-default ga-actions-panel");
                __builder.OpenElement(33, "div");
                __builder.AddAttribute(34, "class", "panel-heading");
                __builder.AddMarkupContent(35, "\r\n                    Actions\r\n");
                // With ActionsHideEnabled false, the X link is left out and the panel cannot be
                // collapsed from the UI.
                if (ActionsHideEnabled)
                {
                    __builder.OpenElement(36, "a");
                    __builder.AddAttribute(37, "style", "display:inline-block;float:right");
                    __builder.AddAttribute(38, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HideActions));
                    __builder.AddContent(39, "X");
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.AddMarkupContent(40, "\r\n                ");
                __builder.OpenElement(41, "div");
                __builder.AddAttribute(42, "class", "panel-body");
                __builder.AddAttribute(43, "id", "pnlActions");
                __builder.OpenElement(44, "div");
                __builder.AddAttribute(45, "class", "list-group");
                // Passes this layout instance and the Actions fragment to the cascading-value
                // helper, so components inside Actions can receive the layout and call
                // ActionAdded.
                __Blazor.GA.Shared.UI.Blazor.GaPageLayout.TypeInference.CreateCascadingValue_0(__builder, 46, 47, this, 48, true, 49, (__builder2) => {
                    __builder2.AddContent(50, Actions);
                }
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }
}
