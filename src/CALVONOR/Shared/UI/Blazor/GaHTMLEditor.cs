/*
 * Wraps a Radzen HTML editor in the shared input wrapper, with the label, size class and optional
 * action button supplied by GaInput. The editor's value changes are stored in Field and forwarded
 * to FieldChanged. Raw input events are passed to OnInput only when a handler is set. On
 * initialization a null check of Field is registered with any enclosing GaModalEdit.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace CALVONOR.Shared.UI.Blazor;

public class GaHTMLEditor : GaInput
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public string Field { get; set; }
    [Parameter] public EventCallback<string> FieldChanged { get; set; }
    [Parameter] public EventCallback<string> OnInput { get; set; }
    [Parameter] public string ImageUploadUrl { get; set; }

    private Radzen.Blazor.RadzenHtmlEditor Input;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<GaInputWrapper>(0);
        __builder.AddAttribute(1, "ActionButton", ActionButton);
        __builder.AddAttribute(2, "ClassName", GetInputOuterClass());
        __builder.AddAttribute(3, "ForInputForm", ForInputForm);
        __builder.AddAttribute(4, "Label", Label);
        __builder.AddAttribute(5, "Name", Name);
        __builder.AddAttribute(6, "Mandatory", Mandatory);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(editorBuilder =>
        {
            editorBuilder.OpenComponent<Radzen.Blazor.RadzenHtmlEditor>(8);
            editorBuilder.AddAttribute(9, "id", Name);
            editorBuilder.AddAttribute(10, "Name", Name);
            editorBuilder.AddAttribute(11, "Value", Field);
            // Radzen uses this expression to identify the bound property, for example for
            // validation messages.
            editorBuilder.AddAttribute(12, "ValueExpression", (Expression<Func<string>>)(() => Field));
            editorBuilder.AddAttribute(13, "Disabled", Disabled);
            editorBuilder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<string>(this, OnFieldChanged));
            editorBuilder.AddAttribute(15, "Input", EventCallback.Factory.Create<string>(this, OnInputInternal));
            editorBuilder.AddAttribute(16, "style", "height: 300px;");
            editorBuilder.AddAttribute(17, "UploadUrl", ImageUploadUrl);
            // Captures the editor instance into Input once it renders.
            editorBuilder.AddComponentReferenceCapture(18, value => Input = (Radzen.Blazor.RadzenHtmlEditor)value);
            editorBuilder.CloseComponent();
            editorBuilder.AddMarkupContent(19, "\r\n    ");
            editorBuilder.AddContent(20, ChildContent);
        }));
        __builder.CloseComponent();
    }
    
    public bool IsValid()
    {
        // Only null counts as missing; an empty string passes a mandatory check.
        if (Mandatory && Field == null) return false;
        
        return true;
    }
    
    private async Task OnInputInternal(string value)
    {
        if (OnInput.HasDelegate) await OnInput.InvokeAsync(value);
    }
    
    private async Task OnFieldChanged(string value)
    {
        // Field is updated locally, so the next render keeps the edited value even when the parent
        // does not bind FieldChanged.
        Field = value;
        await FieldChanged.InvokeAsync(value);
    }

    protected override void OnInitialized()
    {
        if (ParentModal != null) ParentModal.AddIsValidCheck(IsValid, Label);
    }
}
