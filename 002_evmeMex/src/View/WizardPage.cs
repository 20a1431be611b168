namespace evmeMex.View;

/// <summary>
/// Side bar steps of the first-install wizard, as passed to NavigateTo: licence 0, install location 1,
/// SQL 2, HTTPS 3, confirmation and installation 4.
/// </summary>
internal static class WizardPage
{
    public const int Sql = 2;
    public const int ConfirmInstallation = 4;
}
