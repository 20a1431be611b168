/*
 * Reads a value from the 64-bit view of HKEY_LOCAL_MACHINE. A missing key, a missing value or any
 * exception all give null, and the existence check is built on that null.
 */
using System;
using Microsoft.Win32;

namespace evmeMex.Helper
{
    internal class RegistryHelper
    {
        /// <summary>
        /// An empty valueName reads the key's default value. For a multi-string value, the first
        /// entry is returned.
        /// </summary>
        internal static string GetRegistryValue(string keyPath, string valueName = "")
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey subKey = baseKey.OpenSubKey(keyPath))
                {
                    if (subKey != null)
                    {
                        object value = subKey.GetValue(valueName);
                        if (value != null)
                        {
                            if (value is string[] values && values.Length > 0)
                            {
                                return values[0];
                            }
                            return value.ToString() ?? string.Empty;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error reading registry value: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns false both when the key is absent and when the key exists but the named value
        /// does not.
        /// </summary>
        public static bool RegistryKeyExists(string keyPath, string valueName = "")
        {
            return RegistryHelper.GetRegistryValue(keyPath, valueName) != null;
        }

    }
}
