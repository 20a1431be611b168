/*
 * Collects registered log files and exposes them as a sequence.
 */
using System.Collections.Generic;
using System.IO;

namespace evmeMex.Core;
internal interface ILogCollector
{
	void RegisterLogFile(FileInfo logFile);
	IEnumerable<FileInfo> LogFiles { get; }      
}
