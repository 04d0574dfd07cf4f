/*
 * Renders a RadzenDatePicker for a nullable DateTime, either on its own or, when ForInputForm is
 * set, inside a form group with a GaLabel, followed in both cases by any ChildContent. A picked
 * value goes through OnFieldChanged, which updates Field and then raises FieldChanged for two-way
 * binding. On initialization the component registers IsValid with ParentModal, if there is one, so
 * a mandatory field left empty can be reported under its Label.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen.Blazor;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaDateInput : GaInput
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public DateTime? Field { get; set; }
        [Parameter]
        public EventCallback<DateTime?> FieldChanged { get; set; }

        [Parameter]
        public bool ShowTime { get; set; }

        [Parameter]
        public bool TimeOnly { get; set; }

        /// <summary>
        /// Fails only when Mandatory is set and no date is chosen; any non-null value passes.
        /// </summary>
        public bool IsValid()
        {
            if (Mandatory && !Field.HasValue) return false;
            return true;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (ForInputForm)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", GetInputOuterClass());
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "form-group");
                __builder.OpenComponent<GaLabel>(4);
                __builder.AddAttribute(5, "Label", Label);
                __builder.AddAttribute(6, "Mandatory", Mandatory);
                __builder.CloseComponent();
                AddDatePicker(__builder, 7);
                __builder.AddContent(8, ChildContent);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                AddDatePicker(__builder, 9);
                __builder.AddContent(10, ChildContent);
            }
        }

        /// <summary>
        /// Wrapped in a region so its inner sequence numbers stay independent of the outer
        /// position, 7 or 9, passed by the caller.
        /// </summary>
        private void AddDatePicker(RenderTreeBuilder __builder, int sequence)
        {
            __builder.OpenRegion(sequence);
            __builder.OpenComponent<RadzenDatePicker<DateTime?>>(0);
            __builder.AddAttribute(1, "Name", Name);
            __builder.AddAttribute(2, "Value", Field);
            __builder.AddAttribute(3, "ValueExpression", (Expression<Func<DateTime?>>)(() => Field));
            __builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => OnFieldChanged(value)));
            // With ShowTime, TimeOnly chooses between hours and minutes only and a full
            // day-month-year date with time; without ShowTime the format is date only.
            if (ShowTime)
            {
                // Time selector is always 24h format with seconds = false
                __builder.AddAttribute(5, "DateFormat", TimeOnly ? "HH:mm" : "dd-MM-yyyy HH:mm");
            }
            else
            {
                __builder.AddAttribute(6, "DateFormat", "dd-MM-yyyy");
            }
            __builder.AddAttribute(7, "Style", "display:block");
            __builder.AddAttribute(8, "Disabled", Disabled);
            if (ShowTime)
            {
                __builder.AddAttribute(9, "ShowTime", true);
                __builder.AddAttribute(10, "ShowSeconds", false);
                __builder.AddAttribute(11, "HoursStep", "1");
                __builder.AddAttribute(12, "MinutesStep", "5");
                if (TimeOnly)
                {
                    __builder.AddAttribute(13, "TimeOnly", true);
                }
            }
            __builder.CloseComponent();
            __builder.CloseRegion();
        }

        /// <summary>
        /// Field is set locally before FieldChanged fires, so the picker keeps the new value even
        /// when the parent doesn't bind it back.
        /// </summary>
        private async Task OnFieldChanged(DateTime? value)
        {
            Field = value;
            await FieldChanged.InvokeAsync(value);
        }

        protected override void OnInitialized()
        {
            // Without a ParentModal no validity check is registered, and IsValid is only run if
            // called directly.
            if (ParentModal != null) ParentModal.AddIsValidCheck(IsValid, Label);
        }
    }
}
