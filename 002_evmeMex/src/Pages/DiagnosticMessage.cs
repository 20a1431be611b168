/*
 * Holds a resource key, severity and optional arguments to format the localized message.
 */
namespace evmeMex.Pages
{
    internal record DiagnosticMessage(string ResourceKey, DiagnosticSeverity Severity, object[]? FormatArgs = null);
}
