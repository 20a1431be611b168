/*
 * Checks by prefix whether a SQL Server data source points at this machine: the loopback address,
 * localhost, the machine name, or a leading dot. The comparison ignores case.
 */
using System;

namespace gartaTia;

public static class SqlServerLocality
{
    public static bool IsLocalDataSource(string dataSource)
    {
        // Null, empty or blank data sources count as not local.
        if (string.IsNullOrWhiteSpace(dataSource))
        {
            return false;
        }

        return dataSource.StartsWith("127.0.0.1", StringComparison.OrdinalIgnoreCase)
            || dataSource.StartsWith("localhost", StringComparison.OrdinalIgnoreCase)
            || dataSource.StartsWith(Environment.MachineName, StringComparison.OrdinalIgnoreCase)
            || dataSource.StartsWith(".", StringComparison.OrdinalIgnoreCase);
    }
}
