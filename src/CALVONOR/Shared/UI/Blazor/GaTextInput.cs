/*
 * Renders a single-line text box inside GaInputWrapper. The value is held in field, which is set
 * by the Field parameter and by the browser's change event; the change event also raises
 * FieldChanged for two-way binding. Keystrokes go to OnInputInternal, which may upper-case field
 * and then forwards the event to OnInput. IsValid is registered with an enclosing modal when there
 * is one.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaTextInput : GaInput
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<GaInputWrapper>(0);
            __builder.AddAttribute(1, "ActionButton", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<GaButtonInfo>(ActionButton));
            __builder.AddAttribute(2, "ClassName", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetInputOuterClass()));
            __builder.AddAttribute(3, "ForInputForm", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ForInputForm));
            __builder.AddAttribute(4, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Label));
            __builder.AddAttribute(5, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Name));
            __builder.AddAttribute(6, "Mandatory", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Mandatory));
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(8, "input");
                __builder2.AddAttribute(9, "name", Name);
                __builder2.AddAttribute(10, "id", Name);
                // ClassName from the base is appended after form-control. If it is null, the class
                // ends with a trailing space, which the browser ignores.
                __builder2.AddAttribute(11, "class", "form-control " + ClassName);
                __builder2.AddAttribute(12, "value", @field);
                __builder2.AddAttribute(13, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnFieldChanged));
                __builder2.AddAttribute(14, "type", "text");
                // A null limit is left out of the markup, so an unset MaxLength means no cap.
                __builder2.AddAttribute(15, "minlength", MinLength);
                __builder2.AddAttribute(16, "maxlength", MaxLength);
                __builder2.AddAttribute(17, "disabled", Disabled);
                // Passed straight through. The default "on" lets the browser suggest earlier
                // entries, while a value such as "off" asks it not to.
                __builder2.AddAttribute(18, "autocomplete", Autocomplete);
                __builder2.AddAttribute(19, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnInputInternal));
                __builder2.CloseElement();
                __builder2.AddMarkupContent(20, "\r\n    ");
                __builder2.AddContent(21, ChildContent);
            }
            ));
            __builder.CloseComponent();
        }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        string field;
        [Parameter]
        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        [Parameter]
        public EventCallback<string> FieldChanged { get; set; }

        [Parameter]
        public EventCallback<ChangeEventArgs> OnInput { get; set; }

        [Parameter]
        public int? MinLength { get; set; }

        [Parameter]
        public int? MaxLength { get; set; }

        /// <summary>
        /// Should the input value be converted to uppercase
        /// </summary>
        [Parameter]
        public bool UpperCase { get; set; } = false;

        /// <summary>
        /// To enable autocomplete in the form
        /// </summary>
        [Parameter]
        public string Autocomplete { get; set; } = "on";

        /// <summary>
        /// Only a mandatory box can fail: null, "" or "   " return false, and anything with a
        /// visible character returns true.
        /// </summary>
        public bool IsValid()
        {
            if (Mandatory && string.IsNullOrWhiteSpace(field)) return false;
            else return true;
        }

        private async Task OnFieldChanged(ChangeEventArgs e)
        {
            // Stores the browser's value as it is; a null value gives a null field.
            field = e.Value?.ToString();

            await FieldChanged.InvokeAsync(field);
        }

        private async Task OnInputInternal(ChangeEventArgs e)
        {
            // Typing "abc" sets field to "ABC", which the next render writes back into the box.
            // OnInput still receives the original event, so its handler sees "abc".
            if (UpperCase) field = e.Value?.ToString()?.ToUpper();

            if (OnInput.HasDelegate) await OnInput.InvokeAsync(e);
        }

        protected override void OnInitialized()
        {
            // Without a ParentModal the check is not registered, and the mandatory rule applies
            // only where IsValid is called directly.
            if (ParentModal != null) ParentModal.AddIsValidCheck(IsValid, Label);
        }
    }
}
