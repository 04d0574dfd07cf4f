using CALVONOR.Shared.UI.Blazor.Services;
using Microsoft.Extensions.DependencyInjection;
using Radzen;

namespace CALVONOR.Shared.UI.Blazor.Tests;

// The services a host app registers for the library, as the README tells it to.
public abstract class LibraryTestContext : BunitContext
{
    protected LibraryTestContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddRadzenComponents();
        Services.AddScoped<GaSpinnerService>();
    }
}
