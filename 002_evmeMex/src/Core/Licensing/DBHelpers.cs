using Microsoft.Data.SqlClient;

namespace evmeMex.Core.Licensing;

/// <summary>
/// Provides extension methods for simplifying certain data operations with database connections, particularly focusing on safe retrieval of values from <see cref="SqlDataReader"/>.
/// </summary>
internal static class DBHelpers
{
    /// <summary>
    /// Safely retrieves a string value from a specified column in the <see cref="SqlDataReader"/> object.
    /// </summary>
    /// <param name="dataReader">The <see cref="SqlDataReader"/> instance used to read the database record.</param>
    /// <param name="ordinal">The zero-based column ordinal specifying the position of the column within the result set from which to retrieve the string value.</param>
    /// <returns>The string value from the specified column if it exists; otherwise, <c>null</c>.</returns>
    public static string? SafeGetString(this SqlDataReader dataReader, int ordinal)
    {
        // The DBNull check is required because GetString throws on a NULL column instead of
        // returning null.
        return dataReader.IsDBNull(ordinal) ? null : dataReader.GetString(ordinal);
    }

    /// <summary>
    /// Safely retrieves a <see cref="DateTime"/> value from a specified column in the <see cref="SqlDataReader"/> object.
    /// </summary>
    /// <param name="dataReader">The <see cref="SqlDataReader"/> instance used to read the database record.</param>
    /// <param name="ordinal">The zero-based column ordinal specifying the position of the column within the result set from which to retrieve the date time value.</param>
    /// <returns>The <see cref="DateTime"/> value from the specified column if it exists; otherwise, <c>null</c>.</returns>
    public static DateTime? SafeGetDateTime(this SqlDataReader dataReader, int ordinal)
    {
        // As with strings, GetDateTime throws on NULL, so NULL is mapped to a null DateTime?
        // instead.
        return dataReader.IsDBNull(ordinal) ? null : dataReader.GetDateTime(ordinal);
    }

    /// <summary>
    /// Treats a <see cref="DateTime"/> whose <see cref="DateTime.Kind"/> is <see cref="DateTimeKind.Unspecified"/> as <see cref="DateTimeKind.Utc"/>.
    /// Values with any other <see cref="DateTime.Kind"/> are returned unchanged.
    /// </summary>
    /// <param name="dateTime">The <see cref="DateTime"/> value to evaluate and potentially modify.</param>
    /// <returns>The unchanged value, or the same ticks marked as <see cref="DateTimeKind.Utc"/> if the kind was unspecified.</returns>
    public static DateTime AssumeUtcKind(this DateTime dateTime)
    {
        // The ticks are reused without any offset shift, so a stored 10:00 stays 10:00 and is only
        // relabelled as UTC. The database value must therefore already be UTC. Local and Utc
        // values pass through unchanged.
        return dateTime.Kind != DateTimeKind.Unspecified ? dateTime : new DateTime(dateTime.Ticks, DateTimeKind.Utc);
    }
}
