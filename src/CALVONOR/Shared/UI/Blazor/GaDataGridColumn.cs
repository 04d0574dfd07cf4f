/*
 * Wraps a RadzenDataGridColumn so a grid column can be declared with a few string and flag
 * parameters, and picks one of four renderings in BuildRenderTree: a caller-supplied
 * StaticTemplate, a Boolean cell shown as an icon or as text, a plain column or one with a
 * multi-select dropdown filter, or a hyperlink cell. OpenColumn writes the shared attributes and
 * leaves the Radzen component open, so each branch that calls it adds its own extra attributes and
 * then closes the component. Cell values are read by reflection on each row's runtime type using
 * Property and HyperLinkProperty. The dropdown filter keeps its selection in
 * _selectedFilterStrings, which is handed to the column as its FilterValue.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Radzen; 

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaDataGridColumn<TItem> : ComponentBase
    {
        [Parameter]
        public string Property { get; set; }

        [Parameter]
        public string Title { get; set; }

        [Parameter]
        public bool Visible { get; set; } = true;

        [Parameter]
        public string Width { get; set; }

        [Parameter]
        public bool Frozen { get; set; }

        /// <summary>
        /// When non-null, and neither StaticTemplate nor HyperLinkProperty is set, the column gets
        /// a multi-select dropdown filter listing these strings instead of the Boolean or plain
        /// layout.
        /// </summary>
        [Parameter]
        public List<string> FilterDropdownValues { get; set; } = null;

        [Parameter]
        public EventCallback<bool> VisibleChanged { get; set; }

        [Parameter]
        public bool Sortable { get; set; } = true;

        [Parameter]
        public RenderFragment<TItem> StaticTemplate { get; set; }

        [Parameter]
        public string FilterProperty { get; set; }

        private SortOrder? radzenSortOrder = null;
        /// <summary>
        /// Write-only: "asc" maps to Ascending and "desc" to Descending, and any other value, null
        /// included, also yields Ascending; until it is set, radzenSortOrder stays null and the
        /// column receives a null SortOrder.
        /// </summary>
        [Parameter]
        public string SortOrder
        {
            set
            {
                switch (value)
                {
                    case "asc":
                        radzenSortOrder = Radzen.SortOrder.Ascending;
                        break;
                    case "desc":
                        radzenSortOrder = Radzen.SortOrder.Descending;
                        break;
                    default:
                        radzenSortOrder = Radzen.SortOrder.Ascending;
                        break;
                }
            }
        }

        [Parameter]
        public string FormatString { get; set; } = "";

        [Parameter]
        public string HyperLinkProperty { get; set; }

        string FormatHyperLink(object url)
        {
            if (url == null) return "";
            var str = url.ToString();
            if (string.IsNullOrWhiteSpace(str)) return "";
            if (!str.ToLower().StartsWith("http"))
            {
                str = "http://" + str;
            }

            if (Uri.TryCreate(str, UriKind.RelativeOrAbsolute, out _))
            {
                return str;
            }
            return "";
        }

        [Parameter]
        public string BooleanTrueDisplay { get; set; } = "Yes";
        [Parameter]
        public string BooleanFalseDisplay { get; set; } = "No";
        /// <summary>
        /// When true, Boolean cells show a done or close material icon; when false they show
        /// BooleanTrueDisplay or BooleanFalseDisplay as text.
        /// </summary>
        [Parameter]
        public bool BooleanDisplayAsCheckbox { get; set; } = true;

        /// <summary>
        /// Current dropdown filter selection, bound two-way to the RadzenDropDown and passed to the
        /// column as FilterValue; null means no filter.
        /// </summary>
        IEnumerable<string> _selectedFilterStrings;

        /// <summary>
        /// An empty selection, as left after clearing the dropdown, is reset to null so the column
        /// gets no filter value instead of an empty collection.
        /// </summary>
        void OnSelectedFilterStringsChanged(object value)
        {
            if (_selectedFilterStrings != null && !_selectedFilterStrings.Any())
            {
                _selectedFilterStrings = null;
            }
        }

        /// <summary>
        /// Opens a RadzenDataGridColumn and sets the shared attributes at sequences 1 to 8 without
        /// closing it; callers add their own attributes from sequence 9 upward and must call
        /// CloseComponent.
        /// </summary>
        private void OpenColumn(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenDataGridColumn<TItem>>(0);
            builder.AddAttribute(1, "Property", Property);
            builder.AddAttribute(2, "Title", Title);
            builder.AddAttribute(3, "Sortable", Sortable);
            builder.AddAttribute(4, "SortOrder", radzenSortOrder);
            builder.AddAttribute(5, "FormatString", FormatString);
            builder.AddAttribute(6, "Width", Width);
            builder.AddAttribute(7, "Frozen", Frozen);
            builder.AddAttribute(8, "Visible", Visible);
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // StaticTemplate wins over HyperLinkProperty and FilterDropdownValues; the caller's
            // fragment is rendered for each row.
            if (StaticTemplate != null)
            {
                // Each branch sits in its own region so the sequence numbers they share,
                // OpenColumn's 0 to 8 and the Template's 10, don't collide when the render tree is
                // diffed.
                __builder.OpenRegion(0);
                OpenColumn(__builder);
                __builder.AddAttribute(10, "Template", (RenderFragment<TItem>)(colData => __builder2 =>
                {
                    __builder2.AddContent(0, StaticTemplate(colData));
                }));
                __builder.CloseComponent();
                __builder.CloseRegion();
            }
            else if (string.IsNullOrWhiteSpace(HyperLinkProperty))
            {
                if (FilterDropdownValues == null)
                {
                    // The Boolean case is detected by the declared type name containing "Boolean",
                    // which matches both bool and bool? ("System.Nullable`1[System.Boolean]"); if
                    // Property isn't found on TItem, p is null and the plain branch is used.
                    if (typeof(TItem).GetProperty(Property) is var p &&
                        p != null && p.PropertyType.ToString().Contains("Boolean"))
                    {
                        // Boolean: check Box/Yes/No
                        __builder.OpenRegion(1);
                        OpenColumn(__builder);
                        __builder.AddAttribute(9, "TextAlign", TextAlign.Center);
                        __builder.AddAttribute(10, "Template", (RenderFragment<TItem>)(colData => __builder2 =>
                        {
                            if (BooleanDisplayAsCheckbox)
                            {
                                // The value is read from the row's runtime type and compared as a
                                // string, so only true gives "True"; false and null both render as
                                // the unset state.
                                if (colData.GetType().GetProperty(Property).GetValue(colData)?.ToString() == "True")
                                { __builder2.AddMarkupContent(0, "<span class=\"material-icons\">done</span>"); }
                                else
                                { __builder2.AddMarkupContent(1, "<span class=\"material-icons\">close</span>"); }
                            }
                            else
                            {
                                if (colData.GetType().GetProperty(Property).GetValue(colData)?.ToString() == "True")
                                {
                                    __builder2.OpenElement(2, "span");
                                    __builder2.AddContent(3, BooleanTrueDisplay);
                                    __builder2.CloseElement();
                                }
                                else
                                {
                                    __builder2.OpenElement(4, "span");
                                    __builder2.AddContent(5, BooleanFalseDisplay);
                                    __builder2.CloseElement();
                                }
                            }
                        }));
                        __builder.CloseComponent();
                        __builder.CloseRegion();
                    }
                    else
                    {
                        // Plain column: the shared attributes plus FilterProperty, with Radzen's
                        // default cell rendering.
                        __builder.OpenRegion(2);
                        OpenColumn(__builder);
                        __builder.AddAttribute(9, "FilterProperty", FilterProperty);
                        __builder.CloseComponent();
                        __builder.CloseRegion();
                    }
                }
                else
                {
                    // Built inline without OpenColumn or a region; Type is IEnumerable<string>,
                    // and the selected strings are applied with the Contains operator and Or as
                    // the logical operator.
                    __builder.OpenComponent<RadzenDataGridColumn<TItem>>(3);
                    __builder.AddAttribute(4, "Title", Title);
                    __builder.AddAttribute(5, "Property", Property);
                    __builder.AddAttribute(6, "Sortable", Sortable);
                    __builder.AddAttribute(7, "Type", typeof(IEnumerable<string>));
                    __builder.AddAttribute(8, "FilterValue", _selectedFilterStrings);
                    __builder.AddAttribute(9, "FilterOperator", Radzen.FilterOperator.Contains);
                    __builder.AddAttribute(10, "LogicalFilterOperator", LogicalFilterOperator.Or);
                    __builder.AddAttribute(12, "SortOrder", radzenSortOrder);
                    __builder.AddAttribute(13, "FormatString", FormatString);
                    __builder.AddAttribute(14, "Width", Width);
                    __builder.AddAttribute(15, "Frozen", Frozen);
                    __builder.AddAttribute(16, "Visible", Visible);
                    // Replaces Radzen's filter UI with a clearable multi-select dropdown over
                    // FilterDropdownValues, bound to _selectedFilterStrings through Value,
                    // ValueChanged and ValueExpression.
                    __builder.AddAttribute(11, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<TItem>>)(context => __builder2 =>
                    {
                        __builder2.OpenComponent<RadzenDropDown<IEnumerable<string>>>(0);
                        __builder2.AddAttribute(1, "Style", "width:100%;");
                        __builder2.AddAttribute(2, "Change", EventCallback.Factory.Create<object>(this, OnSelectedFilterStringsChanged));
                        __builder2.AddAttribute(3, "Data", FilterDropdownValues);
                        __builder2.AddAttribute(4, "Multiple", true);
                        __builder2.AddAttribute(5, "AllowClear", true);
                        __builder2.AddAttribute(6, "Value", _selectedFilterStrings);
                        // The callback is created with this component as receiver, so storing the
                        // selection re-renders this component, which passes the new FilterValue to
                        // the column.
                        __builder2.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, value => _selectedFilterStrings = value));
                        __builder2.AddAttribute(8, "ValueExpression", (Expression<Func<IEnumerable<string>>>)(() => _selectedFilterStrings));
                        __builder2.CloseComponent();
                    }));
                    __builder.CloseComponent();
                }
            }
            else
            {
                // Hyperlink
                __builder.OpenRegion(12);
                OpenColumn(__builder);
                // Text shows the Property value, while Path comes from the separate
                // HyperLinkProperty value through FormatHyperLink and opens in a new tab.
                __builder.AddAttribute(10, "Template", (RenderFragment<TItem>)(colData => __builder2 =>
                {
                    __builder2.OpenComponent<RadzenLink>(0);
                    // Stops the click from propagating to the enclosing grid row, so following the
                    // link doesn't also act on the row.
                    __builder2.AddEventStopPropagationAttribute(1, "onclick", true);
                    __builder2.AddAttribute(2, "Style", "text-decoration:underline");
                    __builder2.AddAttribute(3, "Text", colData.GetType().GetProperty(Property).GetValue(colData)?.ToString());
                    __builder2.AddAttribute(4, "Target", "_blank");
                    // HyperLinkProperty must name a property of the row type, since GetProperty
                    // returns null otherwise and the GetValue call throws.
                    __builder2.AddAttribute(5, "Path", FormatHyperLink(colData.GetType().GetProperty(HyperLinkProperty).GetValue(colData)));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
                __builder.CloseRegion();
            }
        }
    }


}
