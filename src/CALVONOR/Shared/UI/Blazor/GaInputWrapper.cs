/*
 * Renders a form field: a label row with an optional action button, then the field's own content
 * below it. When ForInputForm is false, all of that is skipped and only the child content is
 * emitted. The button captures its own element reference during rendering, and its click handler
 * passes that reference to the caller's callback. Label text and the mandatory flag go to the
 * GaLabel component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace CALVONOR.Shared.UI.Blazor;

public class GaInputWrapper : ComponentBase
{
    [Parameter] public string Label { get; set; }
    [Parameter] public string Name { get; set; }
    [Parameter] public bool Mandatory { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public GaButtonInfo ActionButton { get; set; }
    [Parameter] public string ClassName { get; set; }
    [Parameter] public bool ForInputForm { get; set; } = true;

    private ElementReference button;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Defaults to true, so the wrapping markup appears unless a caller turns it off.
        if (!ForInputForm)
        {
            // Uses sequence 21, separate from every number in the full layout, so the two branches
            // never share a sequence number.
            __builder.AddContent(21, ChildContent);
            return;
        }

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", ClassName);
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "form-group");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "d-flex align-items-baseline");
        __builder.OpenComponent<GaLabel>(6);
        __builder.AddAttribute(7, "Label", Label);
        __builder.AddAttribute(8, "Mandatory", Mandatory);
        __builder.CloseComponent();
        // The button appears only when ActionButton is set and not marked Hidden.
        if (ActionButton != null && !ActionButton.Hidden)
        {
            __builder.OpenElement(9, "button");
            // The ?? binds looser than +, so a set ActionButton.Name wins outright; otherwise Name
            // "email" gives "email-action-button".
            __builder.AddAttribute(10, "id", ActionButton.Name ?? Name + "-action-button");
            __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                // Reads the field when clicked, after rendering has filled it through the capture
                // below.
                ActionButton.ClickCallBack?.Invoke(button);
            }));
            __builder.AddAttribute(12, "type", "button");
            __builder.AddAttribute(13, "class", "btn btn-link ms-2");
            __builder.AddElementReferenceCapture(14, value => button = value);
            __builder.OpenElement(15, "span");
            __builder.AddAttribute(16, "class", ActionButton.ClassName);
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n                        ");
            __builder.AddContent(18, ActionButton.Text);
            __builder.CloseElement();
        }
        // Closes the flex label row, so the child content sits below the label, still inside
        // form-group.
        __builder.CloseElement();
        __builder.AddMarkupContent(19, "\r\n            ");
        __builder.AddContent(20, ChildContent);
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
