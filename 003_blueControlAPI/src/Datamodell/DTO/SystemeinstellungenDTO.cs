/*
 * Collects system-wide settings: locale, password and PIN rules, database backup, mail, retention
 * of movement, person, guest and transaction data, hotel checkout time, numbering and remote
 * logging. Range and RegularExpression attributes bound several values for DataAnnotations
 * validation. Most retention switches start active with preset values, so a fresh object already
 * describes a working retention policy.
 */
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class SystemeinstellungenDTO : BaseDataFieldsDTO
{
	public long? LandId { get; set; }
	public string? ZeitZone { get; set; }
	public GlobalEnums.Sprache Sprache { get; set; }
	public SetupStatus SetupStatus { get; set; }
	public byte HotlineCodeCounter { get; set; }

	/// <summary>
	/// Allowed values are 1 or 2; the default of 1 lies inside that range.
	/// </summary>
	[Range(1, 2)]
	public byte MaxAnzahlIdentmediumSchrankbelegungen { get; set; } = 1;

	public bool UnbegrenzteEinzelUndGruppenschliessungen { get; set; }

	/// <summary>
	/// Must lie between 4 and 99 inclusive to pass validation.
	/// </summary>
	[Range(4, 99)]
	public int MinPasswordLength { get; set; }
	public bool? PasswortUpperLowerCase { get; set; }
	public bool? PasswortNumeral { get; set; }
	public bool? PasswortSpecialCharacter { get; set; }
	/// <summary>
	/// Accepted only between 1 and 24 inclusive.
	/// </summary>
	[Range(1, 24)]
	public int TemporaryPasswordValidity { get; set; }


	public bool? DatabaseBackupActive { get; set; }
	public DateTime? DatabaseBackupTime { get; set; }
	public string? DatabaseBackupPathHost { get; set; }
	public int DatabaseBackupAlarmAfterNumberDays { get; set; }


	public string? MailHost { get; set; }
	public string? MailUsername { get; set; }
	public string? MailPassword { get; set; }
	public int MailPort { get; set; }
	public int MailEncryption { get; set; }

	/// <summary>
	/// Movement data deletion starts active with a value of 90; the interval type keeps its enum
	/// default.
	/// </summary>
	public bool BewegungsdatenDeleteActive { get; set; } = true;
	public GlobalEnums.ZeitIntervalltyp BewegungsdatenDeleteIntervalltyp { get; set; }
	public int BewegungsdatenDeleteValue { get; set; } = 90;

	/// <summary>
	/// Person data deletion starts active with a value of 30.
	/// </summary>
	public bool PersonendatenDeleteActive { get; set; } = true;
	public IntervalltypPersonendaten PersonendatenDeleteIntervalltyp { get; set; }
	public int PersonendatenDeleteValue { get; set; } = 30;

	/// <summary>
	/// Guest data deletion starts inactive, but is preset to 3 Jahre so enabling it needs no
	/// further input.
	/// </summary>
	public bool GastPersonendatenDeleteActive { get; set; }
	public GlobalEnums.ZeitIntervalltyp GastPersonendatenDeleteIntervalltyp { get; set; } = GlobalEnums.ZeitIntervalltyp.Jahre;
	public int GastPersonendatenDeleteValue { get; set; } = 3;

	/// <summary>
	/// Defaults to 17:00.
	/// </summary>
	public TimeOnly HotelStandardCheckOutZeit { get; set; } = new(17, 0);

	public bool PersonalnummerAutoIncrement { get; set; } = true;
	public bool PersonalnummerLeadingZeros { get; set; } = true;
	public bool TuernummerAutoIncrement { get; set; } = true;
	public int MaxAnzahlSchliessmediumAenderungen { get; set; } = 5;

	/// <summary>
	/// Transaction deletion starts active with a value of 90, matching the movement data defaults.
	/// </summary>
	public bool TransaktionenDeleteActive { get; set; } = true;
	public GlobalEnums.ZeitIntervalltyp TransaktionenDeleteIntervalltyp { get; set; }
	public int TransaktionenDeleteValue { get; set; } = 90;

	public bool RemoteErrorMonitoring { get; set; } = false;
	public DateTime? RemoteLoggingAktivBis { get; set; }
	public string? RemoteLoggingToken { get; set; }

	/// <summary>
	/// PIN length may be 4 to 8 and defaults to the minimum of 4.
	/// </summary>
	[Range(4, 8)]
	public uint PinCodeLength { get; set; } = 4;
	
	public bool PinAlphanumericKeyboard { get; set; } = false;
	
	public bool PinRandomizeKeyboard { get; set; } = false;
	
	/// <summary>
	/// RegularExpressionAttribute requires the whole value to match, so a set value must be exactly
	/// one ASCII letter or digit; null or empty passes this check.
	/// </summary>
	[RegularExpression("[a-zA-Z0-9]{1}")]
	public string PinSilentAlarm { get; set; }

	public uint PinRetryCount { get; set; }
}
