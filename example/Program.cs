/*
 * Configures and starts a web host that serves Razor components with interactive server rendering,
 * registering the Radzen services and a scoped GaSpinnerService.
 */
using CALVONOR.Shared.UI.Blazor.Services;
using Example.Components;
using Radzen;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents();
builder.Services.AddRadzenComponents();
builder.Services.AddScoped<GaSpinnerService>();

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode();

app.Run();
