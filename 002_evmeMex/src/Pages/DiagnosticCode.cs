namespace evmeMex.Pages;

/// <summary>
/// Names of the diagnostics the SQL page can show; each name is also the resource key of its text.
/// </summary>
enum DiagnosticCode
{
    SqlConnectionStringEmpty,
    SqlServerInstanceNameDoesNotExist,
    DisableSqlTestsChecked,
}
