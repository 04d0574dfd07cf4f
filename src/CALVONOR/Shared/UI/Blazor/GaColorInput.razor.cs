/*
 * Holds a nullable string as a two-way bound component parameter and reports each change through
 * FieldChanged. Inside a parent modal, it registers a validity check with that modal, which fails
 * only when the value is mandatory and blank.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace CALVONOR.Shared.UI.Blazor
{
    public partial class GaColorInput : GaInput
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; } = null!;

        [Parameter]
        public string? Field { get; set; }

        [Parameter]
        public EventCallback<string?> FieldChanged { get; set; } = default!;

        public bool IsValid()
        {
            if (Mandatory && string.IsNullOrWhiteSpace(Field)) return false;
            return true;
        }

        private async Task OnFieldChanged(ChangeEventArgs e)
        {
            // A null event or null value leaves Field null, which IsValid treats as blank.
            Field = e?.Value?.ToString();
            await FieldChanged.InvokeAsync(Field);
        }

        protected override void OnInitialized()
        {
            if (ParentModal != null) ParentModal.AddIsValidCheck(IsValid, Label);
        }
    }
}
