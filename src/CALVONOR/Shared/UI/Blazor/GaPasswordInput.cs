/*
 * Renders a password box inside the shared GaInputWrapper, passing it the label, name and
 * mandatory flag from the GaInput base. The value lives in field. The Field parameter writes it
 * from the parent, and the change handler writes it from the browser and reports it back through
 * FieldChanged, which forms a Field/FieldChanged pair for two-way binding. An optional button
 * switches the input between masked and plain text. IsValid is registered with an enclosing modal
 * when one is present.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaPasswordInput : GaInput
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
                __builder2.OpenElement(8, "div");
                __builder2.AddAttribute(9, "class", "input-group");
                __builder2.OpenElement(10, "input");
                __builder2.AddAttribute(11, "name", Name);
                __builder2.AddAttribute(12, "id", Name);
                __builder2.AddAttribute(13, "class", "form-control");
                __builder2.AddAttribute(14, "value", @field);
                __builder2.AddAttribute(15, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnFieldChanged));
                __builder2.AddAttribute(16, "type", PasswordInputType);
                __builder2.AddAttribute(17, "disabled", Disabled);
                // Tells the browser whether to offer a stored password (current-password) or to
                // treat this as a new one (new-password).
                __builder2.AddAttribute(18, "autocomplete", NewPasswordMode ? "new-password" : "current-password");
                // oninput fires on every keystroke and only forwards the event to OnInput; field
                // is updated later, by the change event.
                __builder2.AddAttribute(19, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, OnPasswordInput));
                __builder2.CloseElement();
                if (ShowPasswordToogle)
                {
                    __builder2.OpenElement(20, "button");
                    __builder2.AddAttribute(21, "type", "button");
                    __builder2.AddAttribute(22, "class", "btn btn-info");
                    __builder2.AddAttribute(23, "title", "Show Password");
                    // Flipping ShowPassword in the click callback triggers a re-render, which
                    // switches the input type and swaps the eye icon for the ban icon.
                    __builder2.AddAttribute(24, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ShowPassword = !ShowPassword));
                    __builder2.OpenElement(25, "span");
                    __builder2.AddAttribute(26, "class", "oi " + (ShowPassword ? "oi-ban" : "oi-eye"));
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                __builder2.CloseElement();
                __builder2.AddMarkupContent(27, "\r\n    ");
                __builder2.AddContent(28, ChildContent);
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

        /// <summary>
        /// Should the input contain a show password toggle
        /// </summary>
        [Parameter]
        public bool ShowPasswordToogle { get; set; }

        /// <summary>
        /// Should the input show help text around strong passwords
        /// </summary>
        [Parameter]
        public bool NewPasswordMode { get; set; }

        /// <summary>
        /// Feeds the input's type attribute: plain text while ShowPassword is on, masked otherwise.
        /// </summary>
        private string PasswordInputType
        {
            get
            {
                return ShowPassword ? "text" : "password";
            }
        }

        bool ShowPassword = false;
        /// <summary>
        /// Fails only when Mandatory is set and the value is null, empty or whitespace. For
        /// example, "  " fails, while an empty box that is not mandatory passes.
        /// </summary>
        public bool IsValid()
        {
            if (Mandatory && string.IsNullOrWhiteSpace(field)) return false;
            else return true;
        }

        private async Task OnPasswordInput(ChangeEventArgs args)
        {
            if (OnInput.HasDelegate) await OnInput.InvokeAsync(args);
        }

        private async Task OnFieldChanged(ChangeEventArgs e)
        {
            // A null browser value leaves field null rather than empty, and IsValid treats both
            // the same way.
            field = e.Value?.ToString();
            // field is set first, so the component already holds the new value if the parent's
            // handler causes a re-render.
            await FieldChanged.InvokeAsync(field);
        }

        protected override void OnInitialized()
        {
            // ParentModal comes from the base class. Without one, IsValid is never registered and
            // runs only when called directly. The Label is passed along with the check.
            if (ParentModal != null) ParentModal.AddIsValidCheck(IsValid, Label);
        }
    }
}
