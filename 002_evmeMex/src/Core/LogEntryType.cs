/*
 * Kinds of log entry: default, error, or important.
 */
namespace evmeMex.Core;
public enum LogEntryType
{
	Default,
	Error,
	Important
}
