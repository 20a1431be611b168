using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace evmeMex.Helper
{
	internal static class GmsaHelper
	{
		internal enum AccountState : uint
		{
			/// <summary>
			/// The account could not be queried.
			/// </summary>
			QueryFailed = 0,

			/// <summary>
			/// The account does not exist.
			/// </summary>
			DoesNotExist = 1,

			/// <summary>
			/// The account is not a service account.
			/// </summary>
			NotServiceAccount = 2,

			/// <summary>
			/// The account is a service account, but it cannot be installed on this machine.
			/// </summary>
			CannotInstall = 3,

			/// <summary>
			/// The account can be installed on this machine.
			/// </summary>
			CanInstall = 4,

			/// <summary>
			/// The account is installed on this machine.
			/// </summary>
			Installed = 5,
		}

		/// <summary>
		/// Removes all whitespace from the account name and makes sure it ends with '$'.
		/// </summary>
		/// <param name="accountName">The account name.</param>
		/// <returns>The normalized account name.</returns>
		public static string NormalizeGMSAAccountName(string accountName)
		{
			// Null, empty or whitespace-only names throw before normalizing.
			ArgumentException.ThrowIfNullOrWhiteSpace(accountName);

			// Strips whitespace everywhere, not only at the ends: "svc acct" becomes "svcacct$".
			string normalized = new string(accountName.Where(c => !char.IsWhiteSpace(c)).ToArray());

			// Appends '$' only once, so already normalized names are returned unchanged.
			if (!normalized.EndsWith('$'))
			{
				return normalized + '$';
			}

			return normalized;
		}

		/// <summary>
		/// Asks the local machine's security service how the managed service account stands here.
		/// </summary>
		/// <param name="accountName">The account name, for example "DOMAIN\account$".</param>
		/// <returns>The account state; <see cref="AccountState.QueryFailed"/> when the query fails.</returns>
		public static AccountState QueryServiceAccountState(string accountName)
		{
			ArgumentException.ThrowIfNullOrWhiteSpace(accountName);

			if (NetQueryServiceAccount(null, accountName, 0, out IntPtr buffer) != 0)
			{
				return AccountState.QueryFailed;
			}

			try
			{
				return (AccountState)Marshal.PtrToStructure<MSA_INFO_0>(buffer).State;
			}
			finally
			{
				NetApiBufferFree(buffer);
			}
		}

		[DllImport("logoncli.dll", CharSet = CharSet.Unicode)]
		private static extern int NetQueryServiceAccount(string? serverName, string accountName, uint infoLevel, out IntPtr buffer);

		[DllImport("netapi32.dll")]
		private static extern int NetApiBufferFree(IntPtr buffer);

		private struct MSA_INFO_0
		{
			public uint State;
		}
	}
}
