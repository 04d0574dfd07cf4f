/*
 * Declares the parameters of a navigation entry: the enclosing nav container, received as a
 * cascading value, along with an id, an href, child content, a click callback and a label number
 * that defaults to 0.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Text.Json;

namespace CALVONOR.Shared.UI.Blazor;

public partial class GaEntityNavItem
{
    [CascadingParameter] public GaEntityNav NavContainer { get; set; }
    [Parameter] public string ID { get; set; }
    [Parameter] public string href { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    [Parameter] public int LabelNumber { get; set; } = 0;
}
