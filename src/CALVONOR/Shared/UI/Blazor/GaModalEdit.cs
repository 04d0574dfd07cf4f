/*
 * A Bootstrap-style modal whose visibility is driven by fields set in Open and Close rather than
 * by script. When EditContext is set, the modal is wrapped in an EditForm with data-annotation
 * validation, and valid submits route to Save. Inputs inside the body receive this instance as a
 * cascading value and register IsValid checks. Save runs those checks before calling SaveCallback,
 * while Delete and custom buttons can ask for confirmation through two captured GaConfirmModal
 * instances. ShowProcessing and HideProcessing hide the action buttons during work.
 */
using CALVONOR.Shared.UI.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace CALVONOR.Shared.UI.Blazor
{
    public class GaModalEdit : ComponentBase
    {
        [Parameter] public string SaveButtonName { get; set; } = "Save";
        [Parameter] public bool SaveButtonSubmitType { get; set; } = true;
        [Parameter] public string CloseButtonName { get; set; } = "Close";
        [Parameter] public string DeleteButtonName { get; set; } = "Delete";
        [Parameter] public string DeleteConfirmTitle { get; set; } = "Delete";
        [Parameter] public string DeleteConfirmDescription { get; set; } = "Are you sure?";


        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public RenderFragment Navigation { get; set; }

        [Parameter] public EventCallback SaveCallback { get; set; }
        [Parameter] public EventCallback DeleteCallback { get; set; }
        [Parameter] public EventCallback CloseCallback { get; set; }

        [Parameter] public bool SaveDisabled { get; set; }
        [Parameter] public bool DeleteDisabled { get; set; }
        [Parameter] public bool CloseDisabled { get; set; }

        [Parameter] public string Title { get; set; }
        [Parameter] public bool InputForm { get; set; } = true;


        /// <summary>
        /// Buttons marked Hidden are skipped; the others render before Delete, Save and Close, in
        /// list order.
        /// </summary>
        [Parameter] public List<GaButtonInfo> AdditonalModalButtons { get; set; } = new List<GaButtonInfo>();
        private GaConfirmModal DeleteConfirm;
        private GaConfirmModal CustomConfirm;

        [Parameter] public bool OverflowModalBodyScroll { get; set; }
        private string LastSubmitResult;
        [Parameter] public EditContext EditContext { get; set; } = null;
        /// <summary>
        /// While true, the footer shows Processing… and hides the Save, Delete and Close buttons.
        /// </summary>
        private protected bool _processing { get; set; } = false;
        [Inject] private DialogService DialogService { get; set; }

        [Inject] private NotificationService NotificationService { get; set; }
        [Parameter] public bool ShowClientSideValidationNotifications { get; set; } = true;
        [Parameter] public string ValidationErrorsMessage { get; set; } = "Please correct validation errors";

        private protected ElementReference deleteButton;
        private protected ElementReference saveButton;
        private protected ElementReference closeButton;
        /// <summary>
        /// False until Open is called. Until then the body and footer are replaced by a Loading…
        /// message. Close does not reset it.
        /// </summary>
        private protected bool openForBusiness;

        /// <summary>
        /// The trailing semicolon is part of the value because it is appended directly after
        /// "display:" in the style attribute.
        /// </summary>
        public string ModalDisplay = "none;";
        private protected string ModalClass = "";
        public bool ShowBackdrop = false;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // With an EditContext, the whole modal sits inside an EditForm. Save and delete button
            // types below depend on this, so that only the intended button submits the form.
            if (EditContext != null)
            {
                __builder.OpenComponent<EditForm>(0);
                __builder.AddAttribute(1, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, ValidFormSubmitted));
                __builder.AddAttribute(2, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, InvalidFormSubmitted));
                __builder.AddAttribute(3, "EditContext", EditContext);
                __builder.AddAttribute(4, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                {
                    formBuilder.OpenComponent<DataAnnotationsValidator>(0);
                    formBuilder.CloseComponent();
                    BuildModal(formBuilder, true);
                }));
                __builder.CloseComponent();
            }
            else
            {
                BuildModal(__builder, false);
            }

            // The confirm modals sit outside the form and the modal markup, so they render
            // whichever branch was taken.
            __builder.OpenComponent<GaConfirmModal>(100);
            __builder.AddComponentReferenceCapture(101, value => DeleteConfirm = (GaConfirmModal)value);
            __builder.CloseComponent();
            __builder.OpenComponent<GaConfirmModal>(102);
            __builder.AddComponentReferenceCapture(103, value => CustomConfirm = (GaConfirmModal)value);
            __builder.CloseComponent();
            if (ShowBackdrop)
            {
                __builder.AddMarkupContent(104, "<div class=\"modal-backdrop fade show\"></div>");
            }
        }

        private void BuildModal(RenderTreeBuilder builder, bool insideEditForm)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "modal " + ModalClass);
            builder.AddAttribute(12, "tabindex", "-1");
            builder.AddAttribute(13, "role", "dialog");
            builder.AddAttribute(14, "style", "display:" + ModalDisplay);
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "modal-dialog " + GetClass());
            builder.AddAttribute(17, "role", "document");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "modal-content");

            BuildHeader(builder);
            // Header and close button still render while loading, so a not yet opened modal can be
            // closed.
            if (!openForBusiness)
            {
                builder.AddMarkupContent(29, "<p style=\"display:block;margin:1em\"><em>Loading...</em></p>");
            }
            else
            {
                BuildBody(builder);
                BuildFooter(builder, insideEditForm);
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildHeader(RenderTreeBuilder builder)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "modal-header");
            builder.OpenElement(22, "h5");
            builder.AddAttribute(23, "class", "modal-title");
            builder.AddContent(24, Title);
            builder.CloseElement();
            builder.OpenElement(25, "button");
            builder.AddAttribute(26, "type", "button");
            builder.AddAttribute(27, "class", "btn-close");
            builder.AddAttribute(28, "data-dismiss", "modal");
            builder.AddAttribute(29, "aria-label", "Close");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "modal-body");
            builder.AddAttribute(33, "style", OverflowModalBodyScroll ? "overflow-y: scroll; height:80vh;" : "");
            builder.AddContent(34, Navigation);
            // The cascading value is fixed, so inputs get this instance once and register their
            // IsValid checks in OnInitialized. Content rendered without InputForm receives no
            // ParentModal from here.
            if (InputForm)
            {
                builder.OpenComponent<GaInputForm>(35);
                builder.AddAttribute(36, "ChildContent", (RenderFragment)(formBuilder =>
                {
                    formBuilder.OpenComponent<CascadingValue<GaModalEdit>>(0);
                    formBuilder.AddAttribute(1, "Value", this);
                    formBuilder.AddAttribute(2, "IsFixed", true);
                    formBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(contentBuilder => contentBuilder.AddContent(0, ChildContent)));
                    formBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
            else
            {
                builder.AddContent(37, ChildContent);
            }
            builder.CloseElement();
        }

        private void BuildFooter(RenderTreeBuilder builder, bool insideEditForm)
        {
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "modal-footer");
            if (_processing)
            {
                builder.AddMarkupContent(42, "<p style=\"display:block;margin:1em\">Processing...</p>");
            }
            foreach (var button in AdditonalModalButtons.Where(x => !x.Hidden))
            {
                builder.OpenElement(43, "button");
                builder.AddAttribute(44, "class", "btn btn-primary " + button.ClassName + " " + (button.Disabled ? "disabled" : ""));
                builder.AddAttribute(45, "type", "button");
                builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, x => CustomButtonClick(button)));
                // The element reference is stored on the button info and passed to its
                // ClickCallBack.
                builder.AddElementReferenceCapture(47, value => button.Ref = value);
                builder.AddContent(48, button.Text);
                builder.CloseElement();
            }
            if (DeleteCallback.HasDelegate)
            {
                builder.OpenElement(50, "button");
                builder.AddAttribute(51, "hidden", !DeleteCallback.HasDelegate || _processing);
                builder.AddAttribute(52, "class", "btn btn-primary " + (DeleteDisabled ? "disabled" : ""));
                // Inside an EditForm the delete button is a plain button, so deleting never
                // triggers form validation or a save.
                builder.AddAttribute(53, "type", insideEditForm ? "button" : "submit");
                builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Delete));
                builder.AddElementReferenceCapture(55, value => deleteButton = value);
                builder.AddContent(56, DeleteButtonName);
                builder.CloseElement();
            }
            builder.OpenElement(60, "button");
            builder.AddAttribute(61, "hidden", !SaveCallback.HasDelegate || _processing);
            // Inside an EditForm with SaveButtonSubmitType true, the button submits. The form
            // validates and ValidFormSubmitted calls Save, so the click does nothing itself to
            // avoid saving twice. With SaveButtonSubmitType false, the button is plain and the
            // click saves directly. Outside a form, the button is marked submit but its click
            // saves.
            builder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                if (!insideEditForm || !SaveButtonSubmitType)
                    await Save();
            }));
            builder.AddAttribute(63, "class", "btn btn-primary " + (SaveDisabled ? "disabled" : ""));
            builder.AddAttribute(64, "type", !insideEditForm || SaveButtonSubmitType ? "submit" : "button");
            builder.AddElementReferenceCapture(65, value => saveButton = value);
            builder.AddContent(66, SaveButtonName);
            builder.CloseElement();

            builder.OpenElement(70, "button");
            builder.AddAttribute(71, "hidden", _processing);
            builder.AddAttribute(72, "type", "button");
            builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            builder.AddAttribute(74, "class", "btn btn-primary " + (CloseDisabled ? "disabled" : ""));
            builder.AddAttribute(75, "data-dismiss", "modal");
            builder.AddElementReferenceCapture(76, value => closeButton = value);
            builder.AddContent(77, CloseButtonName);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Shows the modal and backdrop, enables the body and clears processing; the overload below
        /// also replaces the title.
        /// </summary>
        public void Open()
        {
            ModalDisplay = "block;";
            ModalClass = "Show";
            ShowBackdrop = true;
            openForBusiness = true;
            _processing = false;
            StateHasChanged();
        }
        public void Open(string modalTitle)
        {
            ModalDisplay = "block;";
            ModalClass = "Show";
            ShowBackdrop = true;
            openForBusiness = true;
            _processing = false;
            Title = modalTitle;
            StateHasChanged();
        }


        /// <summary>
        /// When client-side notifications are off, the registered input checks are skipped and
        /// SaveCallback always runs.
        /// </summary>
        private protected async Task Save()
        {
            if (!ShowClientSideValidationNotifications || ModalIsValid())
            {
                await SaveCallback.InvokeAsync();
            }
            else
            {
                ShowNotification("Please complete all required fields");
            }
        }
        /// <summary>
        /// DeleteCallback runs only after the user confirms in the delete dialog.
        /// </summary>
        private protected void Delete()
        {
            DeleteConfirm?.Open(DeleteConfirmTitle, DeleteConfirmDescription,
                async (x) =>
                {
                    await DeleteCallback.InvokeAsync();
                });
        }

        private protected void CustomButtonClick(GaButtonInfo buttonInfo)
        {
            // A non-blank confirmation message puts a confirm dialog before the button's callback;
            // otherwise the callback runs at once.
            if (!string.IsNullOrWhiteSpace(buttonInfo.AreYouSureMessage))
            {
                CustomConfirm?.Open(buttonInfo.AreYouSureHeading, buttonInfo.AreYouSureMessage,
                (x) =>
                {
                    buttonInfo.ClickCallBack?.Invoke(buttonInfo.Ref);
                });
            }
            else
                buttonInfo.ClickCallBack?.Invoke(buttonInfo.Ref);
        }

        /// <summary>
        /// The modal is hidden and re-rendered before CloseCallback runs, so the parent's handler
        /// sees it already closed.
        /// </summary>
        public async Task Close()
        {
            ModalDisplay = "none";
            ModalClass = "";
            ShowBackdrop = false;
            _processing = false;
            StateHasChanged();
            if (CloseCallback.HasDelegate)
                await CloseCallback.InvokeAsync();

        }
        public void ShowErrors(List<string> errors)
        {
            foreach (var error in errors)
            {
                ShowNotification(error);
            }
        }

        /// <summary>
        /// Filled by AddIsValidCheck; ModalIsValid uses only the function, stopping at the first
        /// check that returns false.
        /// </summary>
        private protected List<(string label, Func<bool> isValidFunction)> isValidFunctions = new List<(string, Func<bool>)>();
        private protected bool ModalIsValid()
        {
            foreach (var isValidFunction in isValidFunctions)
            {
                if (!isValidFunction.Item2.Invoke()) return false;
            }
            return true;
        }
        private protected void ShowNotification(string message)
        {
            NotificationService.Notify(new NotificationMessage()
            {
                Severity = NotificationSeverity.Error,
                Detail = message,
                Duration = 10000
            });
        }
        public void AddIsValidCheck(Func<bool> isValidFunction, string label)
        {
            // Checks with a null or empty label are dropped and never run.
            if (!string.IsNullOrEmpty(label))
                isValidFunctions.Add(new(label, isValidFunction));
        }
        public void ShowProcessing()
        {
            _processing = true;
            StateHasChanged();
        }
        public void HideProcessing()
        {
            _processing = false;
            StateHasChanged();
        }
        /// <summary>
        /// Returns to the caller without waiting for the dialog. The Ok button closes it with
        /// result true.
        /// </summary>
        public async void ShowErrorsAsDialog(List<string> errors)
        {
            await DialogService.OpenAsync("Errors occured with this process", ds => builder =>
            {
                builder.OpenElement(0, "div");
                builder.OpenElement(1, "ul");
                foreach (var error in errors)
                {
                    builder.OpenElement(2, "li");
                    builder.AddContent(3, error);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "row");
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "col-md-12");
                builder.OpenComponent<RadzenButton>(8);
                builder.AddAttribute(9, "Text", "Ok");
                builder.AddAttribute(10, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ds.Close(true)));
                builder.AddAttribute(11, "Style", "margin-bottom: 10px; width: 150px");
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            });
        }

        [Parameter] public ModalSize ModalSize { get; set; } = ModalSize.XL;
        private string GetClass() => ModalUtils.GetModalSizeClass(this.ModalSize);


        /// <summary>
        /// Save still runs the registered input checks after the EditForm's own data-annotation
        /// validation passed.
        /// </summary>
        private async Task ValidFormSubmitted(EditContext editContext)
        {
            if (SaveButtonSubmitType)
                await Save();
        }
        /// <summary>
        /// With notifications on, each validation message becomes its own notification. Otherwise
        /// one generic message is shown, unless ValidationErrorsMessage is blank.
        /// </summary>
        private void InvalidFormSubmitted(EditContext editContext)
        {
            if (ShowClientSideValidationNotifications)
            {
                ShowErrors(editContext.GetValidationMessages()?.ToList() ?? new List<string>());
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(ValidationErrorsMessage))
                {
                    ShowErrors(new List<string>() { ValidationErrorsMessage });
                }
            }
        }
    }


}
