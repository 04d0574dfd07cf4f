/*
 * Plain settings objects for grid row menu items, buttons, files and grid query arguments, with no
 * behaviour of their own. Most initialised strings start empty. Text, Name and ClassName on
 * buttons, and every field of the file info, start null.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;

namespace CALVONOR.Shared.UI.Blazor
{
    public class DataGridRowMenuItem<TItem>
    {
        public string ID { get; set; } = "";
        public string Name { get; set; } = "";
        public bool AllowMultiSelect { get; set; }
        public bool Disabled { get; set; } = false;
        public bool VisibleForRowMenu { get; set; } = true;
        public bool VisibleForMultiSelectMenu { get; set; } = true;
        /// <summary>
        /// Either callback may be left null. One item can carry both a single-row and a multi-row
        /// action.
        /// </summary>
        public Action<TItem>? SingleRowCallBack { get; set; }
        public Action<IList<TItem>>? MultiRowCallBack { get; set; }

    }


    public class GaButtonInfo
    {
        public string Text { get; set; }
        public string Name { get; set; }
        public Action<ElementReference>? ClickCallBack { get; set; }
        public string AreYouSureMessage { get; set; } = "";
        public string AreYouSureHeading { get; set; } = "Please confirm";
        public bool Disabled { get; set; }
        public bool Hidden { get; set; }
        public string ClassName { get; set; }
        /// <summary>
        /// Internal, so only code in this assembly can read or set the element reference.
        /// </summary>
        internal ElementReference Ref { get; set; }
    }

    public class GaFileInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
    }

    public class GaGridArgs
    {
        public int? Skip { get; set; }
        public int? Take { get; set; }
        public string Where { get; set; } = "";
        public string OrderBy { get; set; } = "";
        public string AllColumnsSearch { get; set; } = "";

    }
}
