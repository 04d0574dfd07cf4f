/*
 * Extends Radzen's LoadDataArgs with a factory that copies Filter, Filters, OrderBy, Skip, Sorts
 * and Top from a Radzen instance into a new one. Any other members keep their defaults.
 */
using Radzen;

namespace CALVONOR.Shared.UI.Blazor
{
    public class GaLoadDataArgs : LoadDataArgs
    {
        internal static GaLoadDataArgs CreateFromRadzenArgs(LoadDataArgs args)
        {
            return new GaLoadDataArgs() {
                Filter = args.Filter,
                Filters = args.Filters,
                OrderBy = args.OrderBy,
                Skip = args.Skip,
                Sorts = args.Sorts,
                Top = args.Top
            };
        }
    }
}
