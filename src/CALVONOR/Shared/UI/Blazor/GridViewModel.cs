/*
 * Pairs a sequence of items with a separately supplied total count, and nothing checks that the
 * two agree.
 */
using System.Collections.Generic;

namespace CALVONOR.Shared.UI.Blazor;
public class GridViewModel<T>
{
    public GridViewModel(int totalCount, IEnumerable<T> items)
    {
        TotalCount = totalCount;
        Items = items;
    }

    public int TotalCount { get; set; }
    public IEnumerable<T> Items { get; set; }
}
