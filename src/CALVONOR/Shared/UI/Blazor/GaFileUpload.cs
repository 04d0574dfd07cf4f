/*
 * A form file input with two modes. In manual mode the user picks files with a hidden InputFile.
 * The component builds a multipart body from them, and the caller fetches it with
 * GetMultiPartFormContent and sends it itself. Otherwise a RadzenUpload posts to UploadUrl, and
 * the JSON array it returns is appended to Files, which are listed with preview or download links.
 * Removals in either mode go through a confirm modal captured at the end of the render tree. On
 * initialization, IsValid is registered with an enclosing GaModalEdit, so the modal's save check
 * can require a file when Mandatory is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace CALVONOR.Shared.UI.Blazor;

public class GaFileUpload : GaInput
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public EventCallback<List<GaFileInfo>> OnUpload { get; set; }
    [Parameter] public EventCallback<string> OnError { get; set; }
    [Parameter] public EventCallback<GaFileInfo> OnDelete { get; set; }
    [Parameter] public EventCallback<GaFileInfo> OnChange { get; set; }
    [Parameter] public EventCallback<string> OnChangeManualMode { get; set; }
    [Parameter] public bool AllowMultiple { get; set; }
    [Parameter] public bool Auto { get; set; } = true;
    [Parameter] public string AllowedFileTypes { get; set; }
    [Parameter] public string UploadUrl { get; set; }
    [Parameter] public string DeleteFileTitle { get; set; } = "Attachment - Delete";
    [Parameter] public string DeleteFileDescription { get; set; } = "Please confirm if you want to delete this attachment?";
    [Parameter] public string FileUrl { get; set; }
    /// <summary>
    /// CompleteUpload and RemoveFile add and remove entries on the list instance passed in, so the
    /// parent holding that list sees the same changes.
    /// </summary>
    [Parameter] public List<GaFileInfo> Files { get; set; } = new();
    [Parameter] public bool UseManualUploadMode { get; set; } = false;
    [Parameter] public string StartingFileNameManualMode { get; set; }


    /// <summary>
    /// Doubles as the text shown in the read-only box and as the placeholder compared when
    /// rendering and reset on removal. Any other value makes the Remove File button appear.
    /// </summary>
    private string _currentFileNameManualMode = "No File Selected";
    /// <summary>
    /// Null until the user selects files and again after removal. IsValid reads it in manual mode.
    /// </summary>
    private IReadOnlyList<IBrowserFile> _filesManualMode = null;
    /// <summary>
    /// The id matches the label's for attribute in the markup, so clicking the visible upload icon
    /// opens the hidden file picker.
    /// </summary>
    private Dictionary<string, object> _additionalAttributesManualMode = new Dictionary<string, object>() {
        { "style", "display: none;" },
        { "name" , "uploadedFile" },
        { "id" , "uploadedFile" }
    };
    /// <summary>
    /// Owned by this component: it is disposed and replaced on each new selection and disposed and
    /// nulled on removal. Callers of GetMultiPartFormContent should use it before either happens.
    /// </summary>
    private MultipartFormDataContent _content = null;
    private GaConfirmModal ConfirmModal;
    private int Progress;
    private bool ShowProgress;
    /// <summary>
    /// True when only one file is allowed and one is already present; it disables the Radzen
    /// uploader.
    /// </summary>
    private bool BlockUpload;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", GetInputOuterClass());
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "form-group");
        if (UseManualUploadMode)
        {
            __builder.OpenComponent<GaLabel>(4);
            __builder.AddAttribute(5, "Label", Label);
            __builder.AddAttribute(6, "Mandatory", Mandatory);
            __builder.CloseComponent();
            __builder.AddMarkupContent(7, "\r\n            ");
            __builder.OpenElement(8, "div");
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "input-group");
            __builder.AddAttribute(11, "style", "border: 1px solid #cccccc; border-radius: 4px;");
            if (AllowMultiple)
            {
                __builder.OpenComponent<InputFile>(12);
                // Copies the shared dictionary before adding multiple, so the single-file branch
                // keeps using attributes without it.
                __builder.AddAttribute(13, "AdditionalAttributes", new Dictionary<string, object>(_additionalAttributesManualMode) { { "multiple", true } });
                __builder.AddAttribute(14, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, HandleSelected));
                __builder.CloseComponent();
            }
            else
            {
                __builder.OpenComponent<InputFile>(16);
                __builder.AddAttribute(17, "AdditionalAttributes", _additionalAttributesManualMode);
                __builder.AddAttribute(18, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, HandleSelected));
                __builder.CloseComponent();
            }
            __builder.AddMarkupContent(19, "<label class=\"input-group-addon btn\" style=\"border: 1px solid #ccc;\r\n                                                                        border-top: none;\r\n                                                                        border-bottom: none;\r\n                                                                        background-color: #eeeeee;\" for=\"uploadedFile\"><i class=\"fas fa-cloud-upload-alt\"></i></label>\r\n                    ");
            __builder.OpenElement(20, "input");
            __builder.AddAttribute(21, "class", "form-control");
            __builder.AddAttribute(22, "style", "    border: none;\r\n                                                               border-left: 1px solid #cccccc;\r\n                                                               background-color: #eeeeee;");
            __builder.AddAttribute(23, "type", "text");
            __builder.AddAttribute(24, "value", _currentFileNameManualMode);
            __builder.AddAttribute(25, "readonly");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();

            // This also shows when StartingFileNameManualMode supplied a name, even before any
            // file was picked in this session.
            if (_currentFileNameManualMode != "No File Selected")
            {
                __builder.OpenElement(26, "div");
                __builder.AddAttribute(27, "class", "row");
                __builder.AddMarkupContent(28, "<div class=\"col-sm-8\"></div>\r\n                    ");
                __builder.OpenElement(29, "div");
                __builder.AddAttribute(30, "class", "col-sm-4");
                __builder.OpenElement(31, "span");
                __builder.AddAttribute(32, "class", "float-end");
                __builder.OpenElement(33, "Button");
                __builder.AddAttribute(34, "class", "btn btn-primary");
                // Manual mode has no GaFileInfo entry, so null is passed. The confirm callback
                // then only clears the selection state and reports null to OnDelete.
                __builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveFile(null)));
                __builder.AddContent(36, "Remove File");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
        else
        {
            __builder.OpenComponent<RadzenUpload>(37);
            __builder.AddAttribute(38, "id", Name);
            __builder.AddAttribute(39, "Accept", AllowedFileTypes);
            __builder.AddAttribute(40, "ChooseText", Label);
            __builder.AddAttribute(41, "Url", UploadUrl);
            __builder.AddAttribute(42, "Multiple", AllowMultiple);
            __builder.AddAttribute(43, "Auto", Auto);
            __builder.AddAttribute(44, "Progress", EventCallback.Factory.Create<UploadProgressArgs>(this, TrackProgress));
            __builder.AddAttribute(45, "Complete", EventCallback.Factory.Create<UploadCompleteEventArgs>(this, CompleteUpload));
            __builder.AddAttribute(46, "Error", EventCallback.Factory.Create<UploadErrorEventArgs>(this, HandleError));
            // Once a single file is uploaded, the uploader stays disabled until that file is
            // removed.
            __builder.AddAttribute(47, "Disabled", Disabled || BlockUpload);
            __builder.CloseComponent();
            __builder.AddMarkupContent(48, "\r\n            ");
            __builder.OpenComponent<RadzenProgressBar>(49);
            __builder.AddAttribute(50, "Value", (double)Progress);
            __builder.AddAttribute(51, "Visible", ShowProgress);
            __builder.CloseComponent();

            __builder.OpenElement(52, "ul");
            __builder.AddAttribute(53, "class", "list-group");
            foreach (var file in Files)
            {
                __builder.OpenElement(54, "li");
                __builder.AddAttribute(55, "class", "list-group-item d-flex justify-content-between");
                // The link is FileUrl and the file id joined by a slash; for example, FileUrl
                // "/files" and Id 7 give "/files/7".
                var fileLink = FileUrl + "/" + file?.Id;
                // A case-insensitive match on "image" in the content type, e.g. "image/png", shows
                // an inline preview instead of a named download link.
                if (file?.ContentType?.Contains("image", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    __builder.OpenElement(56, "img");
                    __builder.AddAttribute(57, "class", "attachment-image");
                    __builder.AddAttribute(58, "src", fileLink);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(59, "a");
                    __builder.AddAttribute(60, "class", "attachment-link");
                    __builder.AddAttribute(61, "href", fileLink);
                    __builder.AddAttribute(62, "target", "_blank");
                    __builder.AddContent(63, file?.Name ?? "<empty>");
                    __builder.CloseElement();
                }

                // The delete link suppresses its default action, so the href "#" does not navigate
                // when clicked.
                if (!Disabled)
                {
                    __builder.OpenElement(64, "a");
                    __builder.AddAttribute(65, "href", "#");
                    __builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveFile(file)));
                    __builder.AddEventPreventDefaultAttribute(67, "onclick", true);
                    __builder.AddMarkupContent(68, "<span class=\"oi oi-x\"></span>");
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.AddContent(69, ChildContent);
        }
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(70, "\r\n\r\n");
        __builder.OpenComponent<GaConfirmModal>(71);
        // The reference is set after the first render. RemoveFile does nothing before then,
        // because it uses a null-conditional call.
        __builder.AddComponentReferenceCapture(72, value => ConfirmModal = (GaConfirmModal)value);
        __builder.CloseComponent();
    }

    /// <summary>
    /// Replaces any earlier multipart body with one built from the new selection. Parts are named
    /// file-0, file-1 and so on in selection order, each carrying the browser file name.
    /// </summary>
    private async Task HandleSelected(InputFileChangeEventArgs e)
    {
        _content?.Dispose();
        _content = new();
        var fileIndex = 0;
        _filesManualMode = e.GetMultipleFiles();
        foreach (var file in _filesManualMode)
        {
            // Passing the file's own size as the read limit lets files larger than
            // OpenReadStream's default limit be streamed.
            var fileContent = new StreamContent(file.OpenReadStream(file.Size));
            _content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data");
            _content.Add(fileContent, $"file-{fileIndex}", file.Name);
            fileIndex++;
        }
        
        // Names are joined with commas, e.g. "a.pdf,b.png". The string is shown in the text box
        // and sent to OnChangeManualMode.
        var fileNames = string.Join(",", _filesManualMode.Select(f => f.Name));
        _currentFileNameManualMode = fileNames;
        await OnChangeManualMode.InvokeAsync(fileNames);
    }

    /// <summary>
    /// Returns null before any selection or after removal; otherwise it returns the same instance
    /// this component will later dispose.
    /// </summary>
    public MultipartFormDataContent GetMultiPartFormContent()
    {
        return _content;
    }

    private async Task HandleError(UploadErrorEventArgs args)
    {
        ShowProgress = false;
        // Falls back to a generic message when the upload error carries none.
        await OnError.InvokeAsync(string.IsNullOrEmpty(args.Message) ? "An error occurred while uploading files" : args.Message);
    }

    private void TrackProgress(UploadProgressArgs args)
    {
        ShowProgress = true;
        // Radzen reports progress as a percentage, which the progress bar shows while ShowProgress
        // is true.
        Progress = args.Progress;
    }

    /// <summary>
    /// Hides the progress bar and, in single-file mode, blocks further uploads. It then parses the
    /// server response as a JSON array of GaFileInfo, ignoring property-name case. A JSON null
    /// gives a null list, which adds nothing but is still passed to OnUpload. Parse failures or
    /// handler exceptions are reported through OnError with the exception message.
    /// </summary>
    private async Task CompleteUpload(UploadCompleteEventArgs args)
    {
        try
        {
            ShowProgress = false;
            if (!AllowMultiple) BlockUpload = true;
            var uploadedFiles = JsonSerializer.Deserialize<List<GaFileInfo>>(args.RawResponse,
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            if (uploadedFiles != null)
            {
                Files.AddRange(uploadedFiles);
            }
        
            await OnUpload.InvokeAsync(uploadedFiles);
        }
        catch (Exception e)
        {
            await OnError.InvokeAsync(e.Message);
        }
    }

    /// <summary>
    /// The steps inside run only when the user confirms in the modal. They remove the entry and
    /// re-enable single-file uploading once the list is empty. Manual mode also clears its
    /// selection state. StateHasChanged is called explicitly because the work runs from the modal's
    /// callback rather than from an event handler of this component.
    /// </summary>
    private void RemoveFile(GaFileInfo file)
    {
        ConfirmModal?.Open(DeleteFileTitle, DeleteFileDescription, async (obj) =>
        {
            if (file != null) Files.Remove(file);
            if (!AllowMultiple && Files.Count == 0) BlockUpload = false;
            if (UseManualUploadMode)
            {
                _filesManualMode = null;
                _content?.Dispose();
                _content = null;
                _currentFileNameManualMode = "No File Selected";
            }
            await OnDelete.InvokeAsync(file);
            StateHasChanged();
        }, null, null);
    }
    
    /// <summary>
    /// In manual mode it passes if not mandatory or at least one file is selected. Otherwise a
    /// mandatory upload needs at least one entry in Files.
    /// </summary>
    public bool IsValid()
    {
        if (UseManualUploadMode)
        {
            return !Mandatory || (_filesManualMode != null && _filesManualMode.Any());
        }

        if (Mandatory && Files.Count == 0) return false;
        return true;
    }
    
    protected override void OnInitialized()
    {
        // GaModalEdit ignores checks registered with an empty label, so an unlabelled upload is
        // never validated by the modal.
        if (ParentModal != null) ParentModal.AddIsValidCheck(IsValid, Label);
        if (StartingFileNameManualMode != null) _currentFileNameManualMode = StartingFileNameManualMode;
        // For example, one starting file with AllowMultiple false disables the uploader from the
        // first render.
        BlockUpload = Files.Count != 0 && !AllowMultiple;
    }
}
