using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace CALVONOR.Shared.UI.Blazor
{
    public partial class GaCheckboxInput : GaInput
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; } = null!;

        /// <summary>
        /// If is in an input form then begin a form group
        /// </summary>
        [Parameter]
        public bool InFormGroup { get; set; } = true;

        private bool field;
        private ElementReference chkInput;

        [Parameter]
        public bool Field
        {
            get => field;
            set => field = value;
        }

        /// <summary>
        /// Some checkboxes have labels first then the checkbox e.g. "Is disabled - [checkbox]"
        /// When false e.g. "[checkbox] Enabled" 
        /// </summary>
        [Parameter]
        public bool LabelFirst { get; set; } = false;

        [Parameter]
        public EventCallback<bool> FieldChanged { get; set; } = default!;

        public bool IsValid()
        {
            return true;
        }

        private async Task OnFieldChanged(ChangeEventArgs e)
        {
            field = (bool)e.Value;
            await FieldChanged.InvokeAsync(field);
        }

        protected override void OnInitialized()
        {
            if (ParentModal != null) ParentModal.AddIsValidCheck(IsValid, Label);
        }
    }
}
