/*
 * Adds optional details and a help link to a diagnostic message record.
 */
#pragma warning disable

namespace evmeMex.Pages;

record AdvancedDiagnosticMessage(string ResourceKey, DiagnosticSeverity Severity, string Details = null, object[] FormatArgs = null, string HelpUrl = null) : DiagnosticMessage(ResourceKey, Severity, FormatArgs);
