/*
 * Holds a link's target, content and click callback, and on initialization registers itself with a
 * cascaded GaPageLayout when one is present.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace CALVONOR.Shared.UI.Blazor;

public partial class GaActionLink
{
    [CascadingParameter] public GaPageLayout PageLayout { get; set; }
    [Parameter] public string href { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }

    protected override void OnInitialized()
    {
        PageLayout?.ActionAdded(this);
    }
}
