/*
 * Checks whether a local PFX certificate needs attention. The password is read from an
 * appsettings.json file, the certificate is loaded with it, and the code reports whether the
 * certificate has already expired or expires within a given number of whole months. When loading
 * fails, the code shows an error dialog and passes null upward. The local check treats that null
 * as true.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Text.RegularExpressions;
namespace evmeMex.Helper
{
    internal class Certificates
    {
        /// <summary>
        /// Counts the whole calendar months between two dates in either order, ignoring time of
        /// day. For example, from Jan 31 to Mar 1 in a non-leap year, adding one month gives Feb
        /// 28, which is not after Mar 1, so the loop goes on; adding two months gives Mar 31, which
        /// is after it, so the result is 1. Equal dates return 0.
        /// </summary>
        public static int GetTotalMonthsFrom(DateTime dt1, DateTime dt2)
        {
            DateTime date1 = dt1 > dt2 ? dt2.Date : dt1.Date;
            DateTime date2 = dt1 > dt2 ? dt1.Date : dt2.Date;
            int months = 1;

            while (date1.AddMonths(months) <= date2)
            {
                months++;
            }

            return months - 1;
        }

        /// <summary>
        /// Uses only the first line that contains "Password": and expects the quoted value on that
        /// same line. Returns an empty string when no such line exists or the pattern does not
        /// match.
        /// </summary>
        private static string GetPasswordFromFile(string appsettingsPath)
        {
            string passwordTarget = "";
            string passwordValue = "";
            using (StreamReader file = new StreamReader(appsettingsPath))
            {
                string line = "";
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Contains("\"Password\":"))
                    {
                        passwordTarget = line;
                        break;
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(passwordTarget))
            {
                return passwordValue;
            }
            Regex regX = new Regex("\"Password\":\\s*\"(.*)\"");
            var regXMatch = regX.Match(passwordTarget);
            if (regXMatch.Success)
            {
                passwordValue = regXMatch.Groups[1].Value;
            }
            return passwordValue;
        }
        /// <summary>
        /// Any load exception is shown to the user and turned into a null return, so callers must
        /// handle null. The caller owns the returned certificate and must dispose it.
        /// </summary>
        public static X509Certificate2 CheckCertificate(string password, string certificatePath)
        {
            try
            {
                password = password ?? "";

                return X509CertificateLoader.LoadPkcs12FromFile(certificatePath, password, X509KeyStorageFlags.DefaultKeySet, loaderLimits: null);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns null when the certificate cannot be loaded, and true when it has expired or has
        /// at most certificateMaxExpiration whole months left. For example, with a limit of 3 and
        /// an expiry 2 months and 10 days away, monthsLeft is 2, so the result is true.
        /// </summary>
        public static bool? CheckCertificateExpiration(string password, string certificatePath, long certificateMaxExpiration)
        {
            using( var certificate = CheckCertificate(password, certificatePath))
            {
                if (certificate == null)
                {
                    return null;
                }
                int monthsLeft = GetTotalMonthsFrom(certificate.NotAfter, DateTime.Now);
                return certificate.NotAfter <= DateTime.Now || monthsLeft <= certificateMaxExpiration;
            }
        }

        public static bool CheckLocalCertificateExpiration(string installLocation, long certificateMaxExpiration)
        {
            string appsettingsPath = Path.Combine(installLocation, "appsettings.json");
            string certificatePath = Path.Combine(installLocation, "certificate.pfx");
            // An unloadable certificate counts as needing attention.
            return Certificates.CheckCertificateExpiration(Certificates.GetPasswordFromFile(appsettingsPath), certificatePath, certificateMaxExpiration) ?? true;
        }
        private static void ShowErrorMessage(string errorMessage)
        {
            // Appending "" turns the resource object into a string for the caption.
            MessageBox.Show(Application.Current.FindResource("CertificateErrorMessage") + "\n" + errorMessage
                , Application.Current.FindResource("CertificateError") + "", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
