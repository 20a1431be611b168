/*
 * Severity of a diagnostic result: Error, Warning or Success; the default is Error.
 */
namespace evmeMex.Pages;

enum DiagnosticSeverity
{
    Error,
    Warning,
    Success
}
