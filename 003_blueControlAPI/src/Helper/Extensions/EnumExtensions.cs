/*
 * Converts between enum values and names. It checks membership, reads and resolves the protobuf
 * OriginalName attribute by reflection, matches a display string through a translator the caller
 * supplies, and maps the SMTP socket option enum onto MailKit's SecureSocketOptions. Both
 * OriginalName lookups throw when nothing matches, while the localized lookup returns null.
 */
using Google.Protobuf.Reflection;
using MailKit.Security;
using System.Reflection;

namespace blueControlAPI.Helper.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Whether <paramref name="value"/> is one of the named members of its enum (the generated
        /// EnumIsDefinedInterceptors answer the same per enum with a switch).
        /// </summary>
        public static bool IsDefined<T>(this T value) where T : struct, Enum => Enum.IsDefined(value);

        public static string GetOriginalName<T>(this T value) where T : struct, Enum
        {
            // Enum.GetName gives null for a value with no named member, such as a number cast to
            // the enum. That case becomes an ArgumentOutOfRangeException before any field lookup.
            var fieldInfo = value.GetType().GetField(Enum.GetName(value) ?? throw new ArgumentOutOfRangeException(nameof(value), value, "Not a valid value of the enum"));
            var descriptionAttribute = fieldInfo?.GetCustomAttribute<OriginalNameAttribute>(false);
            if (descriptionAttribute is null)
            {
                throw new ArgumentException("Enum has no OriginalName", nameof(value));
            }
            return descriptionAttribute.Name;
        }
        /// <summary>
        /// Scans the enum's public fields for an OriginalName equal to the string under exact,
        /// case-sensitive comparison and returns the first match. Fields without the attribute are
        /// skipped.
        /// </summary>
        public static T FromOriginalName<T>(this string originalName) where T : struct, Enum
        {
            Type type = typeof(T);
            foreach (var field in type.GetFields())
            {
                var attribute = field.GetCustomAttribute<OriginalNameAttribute>(false);
                if (attribute is not null)
                {
                    if (attribute.Name == originalName)
                    {
                        var value = field.GetValue(null);
                        if (value != null)
                        {
                            return (T)value;
                        }
                    }
                }
            }
            throw new ArgumentException($"No enum with OriginalName {originalName} found", nameof(originalName));
        }


        /// <summary>
        /// Returns the first value, in Enum.GetValues order, whose translation equals the input
        /// when case is ignored under the current culture. For example, a translator that gives
        /// "Rot" for Red matches "rot". Null means nothing matched.
        /// </summary>
        public static T? FromLocalized<T>(this string value, Func<T, string> translator) where T : struct, Enum
        {
            foreach (var enumValue in Enum.GetValues<T>())
            {
                var translation = translator(enumValue);
                if (string.Equals(translation, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return enumValue;
                }
            }

            return null;
        }


        /// <summary>
        /// Maps each member to MailKit's option of the same name. Any other number, such as a cast
        /// integer, throws.
        /// </summary>
        public static SecureSocketOptions ToSecureSocketOptions(this GlobalEnums.SmtpSecureSocketOptions source)
        => source switch
        {
            GlobalEnums.SmtpSecureSocketOptions.None => SecureSocketOptions.None,
            GlobalEnums.SmtpSecureSocketOptions.Auto => SecureSocketOptions.Auto,
            GlobalEnums.SmtpSecureSocketOptions.SslOnConnect => SecureSocketOptions.SslOnConnect,
            GlobalEnums.SmtpSecureSocketOptions.StartTls => SecureSocketOptions.StartTls,
            GlobalEnums.SmtpSecureSocketOptions.StartTlsWhenAvailable => SecureSocketOptions.StartTlsWhenAvailable,
            _ => throw new ArgumentOutOfRangeException(nameof(source), source, "Invalid SmtpSecureSocketOptions"),
        };
    }
}
