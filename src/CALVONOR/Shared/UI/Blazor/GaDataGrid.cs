/*
 * Wraps a Radzen data grid that loads pages through the caller's LoadData delegate. It adds
 * optional checkbox multi-selection with select-all, a per-row pop-up menu, a multi-row action
 * bar, a filter toggle and a debounced search across all columns. The grid's LoadData event goes
 * to LoadDataInternal, which rewrites date literals in the filter, calls LoadData with filter,
 * order, paging and search text, stores the count and items, and then reconciles the select-all
 * state. Selection is held in selectedRows and shared by the grid binding, checkbox cells, row
 * handlers and SelectAllClick; changes are reported through SelectedRowsChanged. Reloads go
 * through radzenGrid, which is captured during rendering.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaDataGrid<TItem> : ComponentBase
    {
        /// <summary>
        /// Returns one page of items plus the total row count. SelectAllClick calls it without Skip
        /// or Take and uses the returned items as the whole selection.
        /// </summary>
        public delegate Task<GridViewModel<TItem>> GetData(GaGridArgs args);

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        [Parameter]
        public GetData? LoadData { get; set; }

        /// <summary>
        /// This is the single selection store. The grid's Value binding, the checkbox cells, the
        /// row handlers and SelectAllClick all read or replace it. The multi-select handlers call
        /// Contains, Add and Remove on it, so it must be a non-null, writable list whenever
        /// checkbox selection is used.
        /// </summary>
        private IList<TItem> selectedRows;

        /// <summary>
        /// Because this is a parameter, it is reassigned whenever the parent re-renders. That
        /// replaces any list the grid assigned internally unless the parent stays in sync through
        /// SelectedRowsChanged.
        /// </summary>
        [Parameter]
        public IList<TItem> SelectedRows
        {
            get
            {
                return selectedRows;
            }
            set
            {
                selectedRows = value;
            }
        }
        
        [Parameter]
        public EventCallback<IList<TItem>> SelectedRowsChanged { get; set; }

        [Parameter]
        public EventCallback<TItem> RowSelect { get; set; }

        [Parameter]
        public EventCallback<TItem> RowMenuOpening { get; set; }

        [Parameter]
        public EventCallback<TItem> MultiSelectMenuOpening { get; set; }

        [Parameter]
        public EventCallback<TItem> RowMenuClosing { get; set; }

        [Parameter]
        public Func<TItem, Task> UpdateRowMenu { get; set; }

        [Parameter]
        public bool AllowMultiSelect { get; set; }

        [Parameter]
        public bool AllowSelectAll { get; set; }

        [Parameter]
        public List<DataGridRowMenuItem<TItem>> RowMenuItems { get; set; }

        [Parameter]
        public EventCallback<List<DataGridRowMenuItem<TItem>>> RowMenuItemsChanged { get; set; }

        [Parameter]
        public int PageSize { get; set; } = 20;

        /// <summary>
        /// By default every row menu opens with an empty title.
        /// </summary>
        [Parameter]
        public Func<TItem, string> RowMenuTitle { get; set; } = GetRowMenuTitle;

        [Parameter]
        public bool FiltersCaseSensitive { get; set; }

        [Parameter]
        public bool HideSelectedRowCount { get; set; } = false;

        [Parameter]
        public bool AllowFiltering { get; set; } = true;

        [Parameter]
        public bool AllowSorting { get; set; } = true;

        [Parameter]
        public string SearchPlaceHolder { get; set; } = "Enter search criteria";

        [Parameter]
        public bool AllColumnSearchEnabled { get; set; } = false;

        [Parameter]
        public bool AllowFilterToggle { get; set; } = false;

        /// <summary>
        /// Holds the total row count from the last load. It is passed to the grid for paging, and
        /// SelectAllClick compares it against 1000.
        /// </summary>
        private int count;

        /// <summary>
        /// Starts true so the grid shows its loading state until the first LoadDataInternal
        /// completes.
        /// </summary>
        private bool isLoading = true;

        /// <summary>
        /// Stays null until the first load finishes, and SelectAllClick sets it to null
        /// temporarily. While it is null, a loading-message paragraph is rendered after the grid.
        /// </summary>
        private IEnumerable<TItem> data = null;
        /// <summary>
        /// Set after select-all succeeds. It is cleared by deselecting a row, by unchecking the
        /// header box, or by a load that returns an item missing from the selection.
        /// </summary>
        private bool allSelected = false;

        private bool multiSelectRowMenuVisible = false;
        private string loadingDataMessage = "Loading data please wait...";

        /// <summary>
        /// Holds the arguments of the most recent load. SelectAllClick reuses their filter and
        /// order, so select-all depends on at least one load having completed.
        /// </summary>
        private LoadDataArgs cachedLoadDataArgs = null;

        private GaPopUpMenu<TItem> rowMenuPopUp;

        private RadzenCheckBox<bool> checkboxCheckAll;

        private string searchText;

        /// <summary>
        /// Holds the effective filtering state. OnInitializedAsync seeds it from AllowFiltering and
        /// ToggleFilter flips it; after that, the AllowFiltering parameter is not read again.
        /// </summary>
        private bool allowFiltering;

        private bool allColumnsFilterEnabled = true;
        private string allColsSearchText = "";
        /// <summary>
        /// Serves as the debounce token. Each search input stores a new Guid, and only the search
        /// whose token is still current reloads the grid.
        /// </summary>
        private Guid allColSearchId = Guid.NewGuid();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When a row-select handler exists, an inline style block gives rows a pointer cursor.
            if (RowSelect.HasDelegate)
            {
                builder.AddMarkupContent(0, "<style>\r\n        .rz-datatable-even:hover, .rz-datatable-odd:hover {\r\n            cursor: pointer;\r\n        }\r\n    </style>");
            }

            if (!HideSelectedRowCount)
            {
                builder.OpenElement(1, "div");
                builder.AddAttribute(2, "class", "col-12");
                builder.AddAttribute(3, "style", "height:1.5em;margin:0");
                // For example, a count of 1 renders "1 row selected" and a count of 3 renders "3
                // rows selected". With no selection, the line holds only a non-breaking space.
                if (selectedRows != null && selectedRows.Count > 0)
                {
                    builder.OpenElement(4, "span");
                    builder.AddAttribute(5, "style", "font-size:80%");
                    builder.AddContent(6, selectedRows.Count);
                    builder.CloseElement();
                    builder.AddMarkupContent(7, selectedRows.Count == 1
                        ? "<span style=\"font-size:80%\"> row selected</span>"
                        : "<span style=\"font-size:80%\"> rows selected</span>");
                }
                else
                {
                    builder.AddMarkupContent(8, "<span style=\"font-size:80%\">&nbsp</span>");
                }
                builder.CloseElement();
            }

            if (AllColumnSearchEnabled || AllowFilterToggle)
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "row");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "col-12");
                builder.AddAttribute(14, "style", "margin-bottom: 1em;");
                if (AllowFilterToggle)
                {
                    builder.OpenElement(15, "button");
                    builder.AddAttribute(16, "name", "btnToggleFilters");
                    builder.AddAttribute(17, "type", "submit");
                    builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleFilter));
                    builder.AddAttribute(19, "class", "btn btn-primary");
                    builder.AddAttribute(20, "style", "float:right;margin-left:1em");
                    // The label reflects the current state: with filtering on it reads Less
                    // Filters, and with filtering off it reads More Filters.
                    builder.AddMarkupContent(21, allowFiltering ? "<span>Less Filters</span>" : "<span>More Filters</span>");
                    builder.CloseElement();
                }
                if (AllColumnSearchEnabled)
                {
                    builder.OpenElement(23, "input");
                    builder.AddAttribute(24, "name", "txtSearchAllCols");
                    builder.AddAttribute(25, "id", "txtSearchAllCols");
                    builder.AddAttribute(26, "class", "form-control");
                    builder.AddAttribute(27, "style", "float:right;width:15em");
                    builder.AddAttribute(28, "type", "search");
                    builder.AddAttribute(29, "placeholder", SearchPlaceHolder);
                    // Every input event starts a new debounced search with the box's current text.
                    builder.AddAttribute(30, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnSearchChanged(e.Value.ToString())));
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }

            // Checkbox selection is built only when no RowSelect handler is given. With a handler,
            // the plain grid is built and row clicks go to RowSelect.
            if (AllowMultiSelect && !RowSelect.HasDelegate)
            {
                if (multiSelectRowMenuVisible)
                {
                    builder.OpenElement(31, "div");
                    builder.AddAttribute(32, "style", "margin-bottom:0.5em");
                    builder.AddMarkupContent(33, "<span>Multi Row Actions  </span>");
                    // Only items marked both AllowMultiSelect and VisibleForMultiSelectMenu get a
                    // button. The bar becomes visible only after ShowOrHideMultiselectRowMenu has
                    // found RowMenuItems non-null.
                    foreach (var item in RowMenuItems.Where(x => x.AllowMultiSelect && x.VisibleForMultiSelectMenu))
                    {
                        builder.OpenElement(34, "button");
                        builder.AddAttribute(35, "class", "btn btn-primary");
                        builder.AddAttribute(36, "style", "min-width:10em;font-size:80%;");
                        // Each lambda captures its own loop item, so every button runs its own
                        // entry's callback. selectedRows is read when the button is clicked, not
                        // when it is rendered.
                        builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => item.MultiRowCallBack.Invoke(selectedRows)));
                        builder.AddAttribute(38, "disabled", item.Disabled);
                        builder.AddContent(39, item.Name);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }

                BuildGrid(builder, true, AllowSelectAll);
            }
            else
            {
                BuildGrid(builder, false, false);
            }

            // The pop-up menu exists only when row menu items are supplied, and ShowRowMenu opens
            // it through the captured reference.
            if (RowMenuItems != null)
            {
                builder.OpenComponent<GaPopUpMenu<TItem>>(147);
                builder.AddAttribute(148, "ChildContent", (RenderFragment)(menu =>
                {
                    // Visible entries are filtered at render time, so changes that UpdateRowMenu
                    // makes before the menu opens take effect.
                    foreach (var s in RowMenuItems.Where(x => x.VisibleForRowMenu))
                    {
                        menu.OpenComponent<GaPopUpMenuItem<TItem>>(149);
                        menu.AddAttribute(150, "MenuText", s.Name);
                        menu.AddAttribute(151, "ClickCallback", EventCallback.Factory.Create<TItem>(this, s.SingleRowCallBack));
                        menu.CloseComponent();
                    }
                }));
                builder.AddComponentReferenceCapture(152, value => rowMenuPopUp = (GaPopUpMenu<TItem>)value);
                builder.CloseComponent();
            }

            if (this.data == null)
            {
                builder.OpenElement(153, "p");
                builder.AddMarkupContent(154, "<br>");
                builder.AddContent(155, loadingDataMessage);
                builder.CloseElement();
            }
        }

        private void BuildGrid(RenderTreeBuilder builder, bool multiSelect, bool selectAll)
        {
            // Both paths use the same sequence numbers, so the renderer diffs a single grid
            // component. multiSelect adds a frozen checkbox column and routes select and deselect
            // to the selection handlers, and selectAll adds a header checkbox.
            builder.OpenComponent<RadzenDataGrid<TItem>>(40);
            builder.AddAttribute(41, "FilterMode", FilterMode.Advanced);
            builder.AddAttribute(42, "Count", count);
            builder.AddAttribute(43, "Data", this.data);
            builder.AddAttribute(44, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, LoadDataInternal));
            builder.AddAttribute(45, "AllowColumnResize", true);
            // Selection mode follows AllowMultiSelect even on the path taken when a RowSelect
            // handler is present.
            builder.AddAttribute(46, "SelectionMode", AllowMultiSelect ? DataGridSelectionMode.Multiple : DataGridSelectionMode.Single);
            builder.AddAttribute(47, "AllowSorting", AllowSorting);
            builder.AddAttribute(48, "AllowFiltering", allowFiltering);
            builder.AddAttribute(49, "AllowPaging", true);
            builder.AddAttribute(50, "PageSize", PageSize);
            builder.AddAttribute(51, "ColumnWidth", "200px");
            if (multiSelect)
            {
                builder.AddAttribute(52, "RowSelect", EventCallback.Factory.Create<TItem>(this, RowSelectMultiSelect));
                builder.AddAttribute(53, "RowDeselect", EventCallback.Factory.Create<TItem>(this, RowDeselectMultiSelect));
            }
            else
            {
                builder.AddAttribute(52, "RowSelect", EventCallback.Factory.Create<TItem>(this, RowSelect));
            }
            // When filters are case sensitive, the grid uses its default sensitivity; otherwise
            // filtering is case-insensitive.
            builder.AddAttribute(54, "FilterCaseSensitivity", FiltersCaseSensitive ? FilterCaseSensitivity.Default : FilterCaseSensitivity.CaseInsensitive);
            builder.AddAttribute(55, "ShowPagingSummary", true);
            builder.AddAttribute(56, "IsLoading", isLoading);
            builder.AddAttribute(57, "IsLoadingChanged", EventCallback.Factory.Create<bool>(this, value => isLoading = value));
            builder.AddAttribute(58, "Value", selectedRows);
            // This two-way binding lets the grid write its own selection changes back into
            // selectedRows.
            builder.AddAttribute(59, "ValueChanged", EventCallback.Factory.Create<IList<TItem>>(this, value => selectedRows = value));
            builder.AddAttribute(60, "Columns", (RenderFragment)(columns =>
            {
                if (multiSelect)
                {
                    columns.OpenComponent<RadzenDataGridColumn<TItem>>(61);
                    // The checkbox column is narrower when a header checkbox is present: 20px
                    // instead of 40px.
                    columns.AddAttribute(62, "Width", selectAll ? "20px" : "40px");
                    columns.AddAttribute(63, "Sortable", false);
                    columns.AddAttribute(64, "Filterable", false);
                    columns.AddAttribute(65, "Frozen", true);
                    if (selectAll)
                    {
                        columns.AddAttribute(66, "HeaderTemplate", (RenderFragment)(header =>
                        {
                            header.OpenComponent<RadzenCheckBox<bool>>(67);
                            header.AddAttribute(68, "TriState", false);
                            header.AddAttribute(69, "Value", allSelected);
                            header.AddAttribute(70, "Change", EventCallback.Factory.Create<bool>(this, SelectAllClick));
                            // The header checkbox is captured so that SelectAllClick can read its
                            // current Value.
                            header.AddComponentReferenceCapture(71, value => checkboxCheckAll = (RadzenCheckBox<bool>)value);
                            header.CloseComponent();
                        }));
                    }
                    columns.AddAttribute(72, "Template", (RenderFragment<TItem>)(row => cell =>
                    {
                        cell.OpenComponent<RadzenCheckBox<bool>>(73);
                        cell.AddAttribute(74, "TriState", false);
                        // Cell checkboxes have no change handler. Their checked state is
                        // recomputed from selectedRows on each render, while row selection events
                        // drive the list.
                        cell.AddAttribute(75, "Value", selectedRows != null && selectedRows.Contains(row));
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();
                }
                if (RowMenuItems != null)
                {
                    columns.OpenComponent<GaDataGridMenuColumn<TItem>>(76);
                    columns.AddAttribute(77, "Width", selectAll ? "2em" : "5em");
                    columns.AddAttribute(78, "Title", "");
                    columns.AddAttribute(79, "ClickCallBack", EventCallback.Factory.Create<TItem>(this, ShowRowMenu));
                    columns.AddAttribute(80, "Frozen", true);
                    columns.CloseComponent();
                }
                // Caller-defined columns follow the checkbox and menu columns.
                columns.AddContent(81, ChildContent);
            }));
            // Reload, the search box and the filter toggle all depend on this reference, which is
            // null before the first render.
            builder.AddComponentReferenceCapture(82, value => radzenGrid = (RadzenDataGrid<TItem>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Steps run in order: rewrite the date literals, fetch the page, store count and items,
        /// clear the loading flag, reconcile select-all, cache the arguments, then render. The
        /// cache is written last so that the check inside still sees the previous load's filter.
        /// </summary>
        private async Task LoadDataInternal(LoadDataArgs args)
        {
            FixTimeFilters(args);
            // Skip and Top come from the grid's paging; for example, page 3 with PageSize 20 gives
            // Skip 40 and Take 20. The all-column search text is sent with every load.
            GridViewModel<TItem> gridData = await LoadData.Invoke(new GaGridArgs() { Where = args.Filter, OrderBy = args.OrderBy, Skip = args.Skip, Take = args.Top, AllColumnsSearch = allColsSearchText });
            count = gridData.TotalCount;
            data = gridData.Items.ToList();
            isLoading = false;

            // If select-all is active and the filter has changed, the selection is rebuilt for the
            // new filter. Otherwise, any loaded item missing from the selection ends the
            // select-all state.
            if (allSelected == true)
            {
                if (cachedLoadDataArgs != null && cachedLoadDataArgs.Filter != args.Filter)
                {
                    // The cache has to hold the new arguments before SelectAllClick runs, because
                    // that method reads its filter and order from the cache.
                    cachedLoadDataArgs = args;
                    SelectAllClick();
                }
                else
                {
                    if (gridData.Items.Any(x => !selectedRows.Contains(x)))
                        allSelected = false;
                }
            }

            cachedLoadDataArgs = args;
            // InvokeAsync queues the render on the renderer's synchronization context.
            await this.InvokeAsync(StateHasChanged);
        }


        /// <summary>
        /// For each DateTime( occurrence, this takes the text up to the next closing parenthesis
        /// and turns every Z in it into a space, replacing that text everywhere in the filter. The
        /// replacement keeps the string length the same, so beginIndex stays valid. Incrementing it
        /// moves the next search past the current match, and the loop ends when IndexOf returns -1.
        /// </summary>
        private void FixTimeFilters(LoadDataArgs args)
        {
            int beginIndex = 0;
            do
            {
                int index = args.Filter.IndexOf("DateTime(", beginIndex);
                beginIndex = index;
                if (beginIndex >= 0)
                {
                    string substring = args.Filter.Substring(beginIndex, args.Filter.IndexOf(")", beginIndex) - beginIndex);

                    var toReplace = substring.Replace('Z', ' ');
                    args.Filter = args.Filter.Replace(substring, toReplace);

                    beginIndex++;
                }
            }
            while (beginIndex >= 0);
        }

        /// <summary>
        /// Reloads through the captured grid, which raises its LoadData event again.
        /// </summary>
        public async Task Reload()
        {

            await radzenGrid.Reload();
        }

        /// <summary>
        /// Adding only when the row is absent keeps a repeated select from duplicating it. The
        /// action bar is updated before the selection is reported.
        /// </summary>
        private async Task RowSelectMultiSelect(TItem row)
        {
            if (!selectedRows.Contains(row))
            {
                selectedRows.Add(row);
            }

            await ShowOrHideMultiselectRowMenu();

            await SelectedRowsChanged.InvokeAsync(selectedRows);
        }

        /// <summary>
        /// Any actual deselection clears allSelected, so the header box renders unchecked next
        /// time.
        /// </summary>
        private async Task RowDeselectMultiSelect(TItem row)
        {
            if (selectedRows.Contains(row))
            {
                selectedRows.Remove(row);
                allSelected = false;
            }

            await SelectedRowsChanged.InvokeAsync(selectedRows);

            await ShowOrHideMultiselectRowMenu();
        }

        /// <summary>
        /// Reads the header checkbox rather than a parameter. When checked, it fetches every row
        /// matching the cached filter and order, with no paging, and makes those items the
        /// selection. When unchecked, it clears the selection in place.
        /// </summary>
        private async void SelectAllClick()
        {

                if (checkboxCheckAll.Value == true)
                {
                    var dataTemp = data;
                    var loadingMessageTemp = loadingDataMessage;
                    // For example, with a count of 1500 the grid data is hidden and a longer wait
                    // message is shown during the fetch, and both are restored afterwards. With a
                    // count of 1000 or fewer, the grid stays as it is.
                    if (count > 1000)
                    {
                        loadingDataMessage = "Please wait, selecting all rows, this process can take a while...";
                        data = null;
                    }
                    var allRowsAcrossPages = await LoadData.Invoke(new GaGridArgs { Where = cachedLoadDataArgs.Filter, OrderBy = cachedLoadDataArgs.OrderBy });
                    selectedRows = (IList<TItem>)allRowsAcrossPages.Items;
                    data = dataTemp;
                    loadingDataMessage = loadingMessageTemp;
                    allSelected = true;
                }
                else
                {
                    selectedRows.Clear();
                    allSelected = false;
                }
            
            // Both branches end the same way: the action bar's visibility is updated, then the
            // selection is reported.
            await ShowOrHideMultiselectRowMenu();

            await SelectedRowsChanged.InvokeAsync(selectedRows);
        }

        private async Task ShowOrHideMultiselectRowMenu()
        {
            // The bar needs at least one menu item that allows multi-select and more than one
            // selected row; 2 selected rows show it, while 1 hides it. MultiSelectMenuOpening is
            // raised each time the condition holds, before the bar is marked visible.
            if (this.RowMenuItems != null && this.RowMenuItems.Where(x => x.AllowMultiSelect == true).Count() > 0 && selectedRows.Count > 1)
            {
                if (MultiSelectMenuOpening.HasDelegate)
                {
                    await MultiSelectMenuOpening.InvokeAsync();
                }
                multiSelectRowMenuVisible = true;
            }
            else
                multiSelectRowMenuVisible = false;
        }

        /// <summary>
        /// UpdateRowMenu runs first and a render is requested so the pop-up's entries reflect the
        /// updated menu items. The pop-up is then opened with the row's title and the row.
        /// </summary>
        private async void ShowRowMenu(TItem item)
        {
            if (UpdateRowMenu != null)
            {
                await UpdateRowMenu(item);
                this.StateHasChanged();
            }
            // The menu column that calls this method is rendered under the same non-null
            // RowMenuItems condition as the pop-up, so the reference is captured in the same
            // render.
            await rowMenuPopUp.Open(RowMenuTitle(item), item);
        }

        private static string GetRowMenuTitle(TItem row)
        {
            return "";
        }

        /// <summary>
        /// Returns the current page's items. This is null before the first load and while a large
        /// select-all is running.
        /// </summary>
        public IEnumerable<TItem> GetCurrentGridData()
        {
            return this.data;
        }

        /// <summary>
        /// Debounces the search: the text and a fresh token are stored at once, and after one
        /// second the grid reloads only if no later call has replaced the token. Typing three
        /// characters quickly starts three waits but produces one reload, which uses the latest
        /// text.
        /// </summary>
        private async Task OnSearchChanged(string value)
        {
            allColsSearchText = value;
            Guid searchId = Guid.NewGuid();
            allColSearchId = searchId;
            await Task.Delay(1000);
            await DoAllColumnSearch(searchId);
        }

        RadzenDataGrid<TItem> radzenGrid;

        private async Task DoAllColumnSearch(Guid searchInstance)
        {
            // only do search if it is the last search we started.
            if (allColSearchId == searchInstance)
            {
                await radzenGrid.Reload();
            }
        }

        /// <summary>
        /// Only flips the flag. The event's automatic re-render then passes the new value to the
        /// grid and relabels the button.
        /// </summary>
        private async void ToggleFilter()
        {
            allowFiltering = !allowFiltering;
        }

        /// <summary>
        /// AllowFiltering is copied once, so later changes to that parameter do not reach the grid.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            allowFiltering = AllowFiltering;
            return base.OnInitializedAsync();
        }
    }



}
