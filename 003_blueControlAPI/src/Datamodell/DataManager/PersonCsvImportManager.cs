/*
 * Fills in or pads personnel numbers while persons are imported. On its first auto-increment call,
 * it scans every stored number once and caches the highest one, or notes that some number is not
 * numeric. Later calls keep counting up from that cached maximum. Once a non-numeric number is
 * found, this instance only pads numbers and never increments them.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using Microsoft.Extensions.Logging;
using System.Linq;

namespace blueControlAPI.Datamodell.DataManager
{
	public class PersonCsvImportManager : PersonManager
	{
		private bool _usePreCacheCounter;
		/// <summary>
		/// Holds the highest number from the scan, raised by one for each number assigned; it
		/// persists across calls on this instance.
		/// </summary>
		private long? _lastMaxPersonalnummer;
		/// <summary>
		/// Null until the scan has run.
		/// </summary>
		private bool? _nonNumericPersonalnummerExists;

		public PersonCsvImportManager(IApiEnvironment apiEnvironment, bool usePreCacheCounter = true) : base(apiEnvironment)
		{
			_usePreCacheCounter = usePreCacheCounter;
		}

		public override bool UsePreCacheCounter => _usePreCacheCounter;

		protected override void CountAndFillUpPersonalnummerIfNeeded(Person person, Systemeinstellungen systemeinstellungen, bool isCreate)
		{
			if (systemeinstellungen == null || (!systemeinstellungen.PersonalnummerAutoIncrement && !systemeinstellungen.PersonalnummerLeadingZeros))
			{
				return;
			}

			if (systemeinstellungen.PersonalnummerAutoIncrement && !(_nonNumericPersonalnummerExists ?? false))
			{
				// Example: stored numbers "7" and "12" cache 12, so the next new person gets 13.
				if (!_lastMaxPersonalnummer.HasValue || !_nonNumericPersonalnummerExists.HasValue)
				{
					var personalnummern = EntityDbSet.Select(p => p.Personalnummer).ToList();
					_nonNumericPersonalnummerExists = false;
					_lastMaxPersonalnummer = 0;

					foreach (var pnummer in personalnummern)
					{
						if (!long.TryParse(pnummer, out long parsedNumber))
						{
							Logger.LogError("Failed to autoincrement personalnummer.");
							_nonNumericPersonalnummerExists = true;
							break;
						}
						if (_lastMaxPersonalnummer < parsedNumber)
						{
							_lastMaxPersonalnummer = parsedNumber;
						}
					}
				}

				if (_nonNumericPersonalnummerExists == false)
				{
					// On update, an existing number is kept and only padded below.
					if (isCreate || string.IsNullOrEmpty(person.Personalnummer))
					{
						_lastMaxPersonalnummer = (_lastMaxPersonalnummer + 1);
						person.Personalnummer = PersonalnummerToString(_lastMaxPersonalnummer.Value, systemeinstellungen.PersonalnummerLeadingZeros);
						return;
					}
				}
			}

			if (systemeinstellungen.PersonalnummerLeadingZeros)
			{
				// Example: "42" becomes "0000000042"; a null number stays null.
				person.Personalnummer = person.Personalnummer?.PadLeft(10, '0');
			}
		}
	}
}
