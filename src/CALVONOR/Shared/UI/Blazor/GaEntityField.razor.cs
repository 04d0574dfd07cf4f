/*
 * Backs a Blazor read-only field that shows a label, a formatted value, an optional warning
 * tooltip, a link and a size CSS class. GetString turns the boxed Field into display text by
 * checking its runtime type, and GetClass derives the size class from ControlSize and the cascaded
 * parent details, computing it once and then caching it.
 */
using Microsoft.AspNetCore.Components;
using Radzen;

namespace CALVONOR.Shared.UI.Blazor;

public partial class GaEntityField
{
    [Inject] private TooltipService tooltipService { get; set; }

    [Parameter] public string Name { get; set; } = Guid.NewGuid().ToString();

    /// <summary>
    /// Use Format instead of DateFormatString
    /// </summary>
    [Parameter]
    [Obsolete("Use 'Format' instead")]
    public string DateFormatString { get; set; } = null;
    [Parameter] public string Format { get; set; } = null;
    [Parameter] public RenderFragment FieldAction { get; set; } = null;
    [Parameter] public string Label { get; set; } = null;
    [Parameter] public object Field { get; set; } = null;
    [Parameter] public string NullText { get; set; } = null;
    [Parameter] public string Warning { get; set; } = null;
    [Parameter]
    [Obsolete("Use 'ClassName' to set css instead")]
    public string Color { get; set; } = null;
    [Parameter]
    [Obsolete("Use 'ClassName' to set css instead")]
    public string BackgroundColor { get; set; } = null;
    [Parameter] public string ClassName { get; set; } = null;
    [Parameter] public string Link { get; set; } = null;
    [Parameter] public ControlSize ControlSize { get; set; } = ControlSize.M;
    [CascadingParameter] public GaEntityDetails ParentEntityDetails { get; set; }

    #region Private
    private void ShowTooltip(ElementReference elementReference)
    {
        // Shows the Warning text in a tooltip placed above the given element.
        tooltipService.Open(elementReference, Warning, new()
        {
            Position = TooltipPosition.Top
        });
    }
    private string GetString()
    {
        if (Field == null)
            return null;

        // These are exact type checks, so a long or double falls through to Field.ToString() and
        // ignores Format.
        if ((Field).GetType().Equals(typeof(int)))
            return ((int)Field).ToString(Format);

        if ((Field).GetType().Equals(typeof(DateTime)))
        {
            var value = (DateTime)Field;
            // The obsolete DateFormatString still takes precedence over Format. With neither set,
            // the pattern gives a two-digit day, an abbreviated month name and a four-digit year.
            return value.ToString(DateFormatString ?? Format ?? "dd MMM yyyy");
        }

        if ((Field).GetType().Equals(typeof(DateTimeOffset)))
        {
            var value = (DateTimeOffset)Field;
            return value.ToString(DateFormatString ?? Format ?? "dd MMM yyyy");
        }

        if (Field.GetType().Equals(typeof(bool)))
            return ((bool)Field) ? "Yes" : "No";

        if (Field.GetType().Equals(typeof(decimal)))
        {
            var value = (decimal)Field;
            // The default pattern rounds to two decimals, so 3.456m renders as "3.46".
            return value.ToString(Format ?? "#0.00");
        }

        return Field.ToString();
    }

    private string CalculatedSize = null;
    private string GetClass()
    {
        // Once computed, the class is reused for the component's lifetime, so later changes to
        // ControlSize or the parent sizes are not picked up.
        if (!string.IsNullOrEmpty(CalculatedSize))
            return CalculatedSize;

        CalculatedSize = ControlUtils.GetControlSizeClass(ControlSize, ParentEntityDetails?.GroupPanelSize, ParentEntityDetails?.PanelSize);
        return CalculatedSize;
    }
    #endregion
}
