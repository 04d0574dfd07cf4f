/*
 * Show and Hide raise matching events; calls with no subscribers do nothing.
 */
namespace CALVONOR.Shared.UI.Blazor.Services;

public class GaSpinnerService
{
    public event Action OnShow;
    public event Action OnHide;

    public void Show() => OnShow?.Invoke();

    public void Hide() => OnHide?.Invoke();
}
