/*
 * Base for the form inputs here. It holds the shared parameters (label, name, mandatory, disabled,
 * size) and picks up cascading edit group, panel and parent modal. It works out the outer CSS size
 * class from the control size and the enclosing panels' sizes.
 */
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor;

public class GaInput : ComponentBase
{
    [CascadingParameter] protected GaEditGroup EditGroup { get; set; }
    [CascadingParameter] protected GaEditGroupPanel EditGroupPanel { get; set; }
    [CascadingParameter] public GaModalEdit ParentModal { get; set; }
    [Parameter] public ControlSize ControlSize { get; set; } = ControlSize.M;
    [Parameter] public bool ForInputForm { get; set; } = true;
    [Parameter] public GaButtonInfo ActionButton { get; set; }
    [Parameter] public bool Mandatory { get; set; }
    [Parameter] public string Name { get; set; }
    [Parameter] public bool Disabled { get; set; }
    [Parameter] public string Label { get; set; }
    [Parameter] public string ClassName { get; set; }

    private string CalculatedSize = null;

    protected string GetInputOuterClass()
    {
        // The class is computed on first use and cached. Later changes to ControlSize or the
        // panels do not change it, though an empty result is recomputed on each call.
        if (!string.IsNullOrEmpty(CalculatedSize)) return CalculatedSize;
        CalculatedSize = ControlUtils.GetControlSizeClass(ControlSize, EditGroup?.PanelSize, EditGroupPanel?.PanelSize);
        return CalculatedSize;
    }
}
