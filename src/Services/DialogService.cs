namespace Yosu.Services;

/// <summary>
/// The alerts, confirmations and prompts the app shows.
/// </summary>
public interface IDialogService
{
    Task AlertAsync(string title, string message, string cancel = "OK");

    Task<bool> ConfirmAsync(string title, string message, string accept = "Yes", string cancel = "No");

    /// <summary>
    /// The text entered, or null when the prompt is cancelled.
    /// </summary>
    Task<string?> PromptAsync(string title, string message, string? initialValue = null);
}

/// <summary>
/// Shows the dialogs on the page of the app's window.
/// </summary>
public class DialogService : IDialogService
{
    private static Page Page => Application.Current!.Windows[0].Page!;

    public Task AlertAsync(string title, string message, string cancel = "OK") =>
        Page.DisplayAlertAsync(title, message, cancel);

    public Task<bool> ConfirmAsync(string title, string message, string accept = "Yes", string cancel = "No") =>
        Page.DisplayAlertAsync(title, message, accept, cancel);

    public Task<string?> PromptAsync(string title, string message, string? initialValue = null) =>
        Page.DisplayPromptAsync(title, message, initialValue: initialValue);
}
