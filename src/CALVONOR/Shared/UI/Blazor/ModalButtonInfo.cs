/*
 * Describes one modal button: its text, the action run on click, a confirmation heading and
 * message, and an internal element reference.
 */
using System;
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor;
public class ModalButtonInfo
{
    public string? Text { get; set; }
    public Action ClickCallBack { get; set; } = default!;
    public string AreYouSureMessage { get; set; } = "";
    public string AreYouSureHeading { get; set; } = "Please confirm";
    internal ElementReference Ref { get; set; } = new ElementReference();
}
