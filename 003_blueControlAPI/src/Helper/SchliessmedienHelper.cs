using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Helper;

/// <inheritdoc cref="blueControlAPI.DataManager.SchliessmediumManager" />
internal sealed class SchliessmedienHelper
{
    /// <summary>
    /// Environment used to resolve services and the database context.
    /// </summary>
    private IApiEnvironment IApiEnvironment;
    private readonly TimeProvider _timeProvider;

    /// <inheritdoc cref="blueControlAPI.DataManager.SchliessmediumManager.MySchliessmediumManager" />
    public SchliessmedienHelper(IApiEnvironment apiEnvironment)
    {
        this.IApiEnvironment = apiEnvironment;
        _timeProvider = IApiEnvironment.ResolveService<TimeProvider>();
    }

    /// <inheritdoc cref="IApiEnvironment.DbContext" />
    private Datamodell.DatabaseContext.ApiDbContext DbContext => IApiEnvironment.DbContext;

    /// <inheritdoc cref="blueControlAPI.DataManager.SchliessmediumManager.CheckAufbuchberechtigung" />
    public void CheckAufbuchberechtigung(SchliessmediumDTO schliessmedium)
    {
        if (
            //Aufbuchberechtigung muß gültig sein bzw. nicht null
            schliessmedium.AufbuchberechtigungId == null
            && schliessmedium.Aufbuchung == true
           )
        {
            // Booking may be switched on only when a booking permission is assigned.
            throw new SchliessmediumAufbuchberechtigungNotValid();
        }
    }

    /// <summary>
    /// Überprüft das Aufbuchintervall und setzt die Gültigkeit auf die alten Werte zurück, wenn sie automatisch ermittelt wird.
    /// </summary>
    /// <param name="schliessmediumDto">DTO mit den aktuellen Daten für das Schließmedium</param>
    /// <param name="schliessmediumDb">Datenbankmodell mit den noch unveränderten Daten des Schliessmedium</param>
    public void CheckIntervallundGueltigkeit(SchliessmediumDTO schliessmediumDto, Schliessmedium schliessmediumDb)
    {
        if (!schliessmediumDto.Aufbuchung)
        {
            return; //Nicht prüfen wenn Aufbuchung ausgeschaltet ist
        }

        //Dürfen nicht null sein
        if (schliessmediumDto.AufbuchintervallId == null)
        {
            throw new SchliessmediumAufbuchIntervallNotValid();
        }
        // Wenn Manual nicht gesetzt wird den Wert automatisch überschreiben.
        if (schliessmediumDto.AufbuchintervallId == 1L)
        {
            return; //nichts überschreiben!
        }

        // Wenn die Gültigkeit automatisch gesetzt wird, die Werte zurücksetzen auf den Stand aus der Datenbank.
        // Auf einem Client wird noch der Falsche Wert angezeigt
        // Mit Strg + F5 wird das Formular zurückgesetzt und noch mal die Werte aus der Datenbank gelesen.
        if (
            schliessmediumDto.GueltigVon != schliessmediumDb.GueltigVon
            || schliessmediumDto.GueltigBis != schliessmediumDb.GueltigBis)
        {
            // When the validity is automatic, client edits are discarded and the stored dates are
            // restored.
            schliessmediumDto.GueltigVon = schliessmediumDb.GueltigVon;
            schliessmediumDto.GueltigBis = schliessmediumDb.GueltigBis;
        }
    }

    /// <summary>
    /// Gültigkeitszeitraum  anhand des Aufbuchintervalls neu ermitteln.
    /// </summary>
    /// <exception cref="SchliessmediumAufbuchIntervallNotValid"></exception>
    public void CheckAufbuchIntervallAndSetGueltigkeit(Schliessmedium schliessmedium)
    {
        // The interval Id may be null or unknown; both cases throw the same exception.
        var manager = IApiEnvironment.ResolveService<IAufbuchIntervalleManager>();
        AufbuchIntervallDTO? aufbuchIntervall = null;

        if (schliessmedium.AufbuchintervallId != null)
        {
            aufbuchIntervall = manager.GetByIdDtoInternal(schliessmedium.AufbuchintervallId.Value);
        }
        if (aufbuchIntervall == null)
        {
            throw new SchliessmediumAufbuchIntervallNotValid();
        }

        SetGueltigkeitByAufbuchIntervall(schliessmedium, aufbuchIntervall);
    }

    /// <summary>
    /// Gültigkeit anhand des Aufbuchintervalls setzen
    /// </summary>
    public void SetGueltigkeitByAufbuchIntervall(Schliessmedium schliessmedium, AufbuchIntervallDTO aufbuchIntervall)
    {
        if (aufbuchIntervall.Intervaltyp == GlobalEnums.AufbuchIntervalltyp.Manuell)
        {
            // die Manuelle Zeiteinstellung wird von einem anderem Punkt der Software gesetzt
            return;
        }

        // GueltigBis is set first because the clamp below depends on it.
        schliessmedium.GueltigBis = ErmittleGueltigBisAusIntervall(aufbuchIntervall);
        // Start is the current UTC hour minus one; for example 14:37 gives 13:00.
        schliessmedium.GueltigVon = _timeProvider.GetUtcNow().UtcDateTime.Truncate(TimeSpan.FromHours(1)).AddHours(-1);

        // Wenn der GueltigBis immer vor GueltigVon liegen wird der Wert auf GueltigBis gesetzt 
        // Es sei den GueltigBis existiert nicht (DateTime.MinValue)
        if (schliessmedium.GueltigBis < schliessmedium.GueltigVon)
        {
            // This keeps the period from ever being negative, since the start is moved back onto
            // the end.
            schliessmedium.GueltigVon = schliessmedium.GueltigBis;
        }

        //AufbuchdatumZK wird auf das aktuelle Datum gesetzt wenn die automatische Aufbuchung eingeschaltet wird.
        schliessmedium.Zeitpunktletzteaufbuchung = _timeProvider.GetUtcNow().UtcDateTime;
    }

    /// <summary>
    /// Ermittelt aus einem gegebenen Aufbuchintervall den Endzeitpunkt anhand der gegebenen Parameter.
    /// </summary>
    /// <param name="dateTimeStartDefault">
    /// Der Startzeitpunkt, von dem aus die Berechnung durchgeführt wird.
    /// Wird der Wert nicht angegeben, wird der aktuelle Zeitpunkt verwendet.
    /// </param>
    /// <returns>
    /// Gebe den Endzeitpunkt für die jeweiligen Typen zurück.
    /// </returns>
    public DateTime ErmittleGueltigBisAusIntervall(AufbuchIntervallDTO intervall, DateTime? dateTimeStartDefault = null)
    {
        // The helpers keep the DateTime Kind and set the seconds to zero, so the end is 59 minutes
        // past the hour rather than the last tick.
        static DateTime AtEndOfHour(DateTime newDateTime) => new DateTime(newDateTime.Year, newDateTime.Month, newDateTime.Day, newDateTime.Hour, 59, 0, newDateTime.Kind);
        static DateTime AtEndOfDay(DateTime newDateTime) => new DateTime(newDateTime.Year, newDateTime.Month, newDateTime.Day, 23, 59, 0, newDateTime.Kind);

        DateTime referenceTime = dateTimeStartDefault ?? _timeProvider.GetUtcNow().UtcDateTime; // Bestimmung des Startwertes, falls kein anderer gesetzt wurde

        if (intervall == null)
        {
            // A null interval gives one hour from the reference time.
            return referenceTime.AddHours(1);
        }
        switch (intervall.Intervaltyp)
        {
            case GlobalEnums.AufbuchIntervalltyp.Stunden:
                // Example: at 10:20 with a value of 2 hours the result is 12:59.
                return AtEndOfHour(referenceTime.AddHours(intervall.IntervalWertZeit));

            case GlobalEnums.AufbuchIntervalltyp.Tage:
                // The days include today, so a value of 1 ends today at 23:59 and a value of 3
                // ends the day after tomorrow at 23:59.
                return AtEndOfDay(referenceTime.AddDays(intervall.IntervalWertZeit - 1));

            // Outside the allowed weekdays the reference time itself is returned, so the validity
            // ends immediately. Sunday is 0 in DayOfWeek, so it falls outside every range except
            // MoSo.
            case GlobalEnums.AufbuchIntervalltyp.Wochentage:
                return intervall.IntervalWertWochentage switch
                {
                    GlobalEnums.AufbuchIntervallWochentage.Mo => referenceTime.DayOfWeek == DayOfWeek.Monday ? AtEndOfDay(referenceTime) : referenceTime,
                    GlobalEnums.AufbuchIntervallWochentage.MoDi => referenceTime.DayOfWeek is (DayOfWeek.Monday or DayOfWeek.Tuesday) ? AtEndOfDay(referenceTime.AddDays(2 - (int)referenceTime.DayOfWeek)) : referenceTime,
                    GlobalEnums.AufbuchIntervallWochentage.MoMi => referenceTime.DayOfWeek is >= DayOfWeek.Monday and <= DayOfWeek.Wednesday ? AtEndOfDay(referenceTime.AddDays(3 - (int)referenceTime.DayOfWeek)) : referenceTime,
                    GlobalEnums.AufbuchIntervallWochentage.MoDo => referenceTime.DayOfWeek is >= DayOfWeek.Monday and <= DayOfWeek.Thursday ? AtEndOfDay(referenceTime.AddDays(4 - (int)referenceTime.DayOfWeek)) : referenceTime,
                    GlobalEnums.AufbuchIntervallWochentage.MoFr => referenceTime.DayOfWeek is >= DayOfWeek.Monday and <= DayOfWeek.Friday ? AtEndOfDay(referenceTime.AddDays(5 - (int)referenceTime.DayOfWeek)) : referenceTime,
                    GlobalEnums.AufbuchIntervallWochentage.MoSa => referenceTime.DayOfWeek is >= DayOfWeek.Monday and <= DayOfWeek.Saturday ? AtEndOfDay(referenceTime.AddDays(6 - (int)referenceTime.DayOfWeek)) : referenceTime,
                    GlobalEnums.AufbuchIntervallWochentage.MoSo => AtEndOfDay(referenceTime.AddDays((7L - (int)referenceTime.DayOfWeek) % 7)),
                    _ => referenceTime
                };
            default:
                return referenceTime.AddHours(1);
        }
    }

    public void SetGueltigkeitUndAufbuchungszeitraum(Schliessmedium identmedium)
    {
        // For interval Id 1 the booking period and the validity mirror each other. Whichever side
        // is filled in first is copied to the other, and if neither is set the period runs
        // open-ended from now.
        if (identmedium.AufbuchintervallId == 1L)
        {
            if (identmedium.Aufbuchungszeitraumvon != ApiConst.MinBlueEvoDate)
            {
                //Zeitraum teilw. ausgefüllt
                identmedium.GueltigVon = identmedium.Aufbuchungszeitraumvon;
                identmedium.GueltigBis = identmedium.Aufbuchungszeitraumbis;
            }
            else if (identmedium.GueltigVon != ApiConst.MinBlueEvoDate)
            {
                identmedium.Aufbuchungszeitraumvon = identmedium.GueltigVon;
                identmedium.Aufbuchungszeitraumbis = identmedium.GueltigBis;
            }
            else
            {
                identmedium.GueltigVon = identmedium.Aufbuchungszeitraumvon = _timeProvider.GetUtcNow().UtcDateTime;
                identmedium.GueltigBis = identmedium.Aufbuchungszeitraumbis = ApiConst.MaxBlueEvoDate;
            }
        }
        else
        {
            // For any other interval, period dates in the past are moved forward and an end before
            // the start is repaired. MinBlueEvoDate counts as unset and is left alone.
            var datetimeServer = _timeProvider.GetUtcNow().UtcDateTime;

            if (identmedium.Aufbuchungszeitraumvon != ApiConst.MinBlueEvoDate && identmedium.Aufbuchungszeitraumvon < datetimeServer)
            {
                //Wenn Datum in Vergangenheit ist, einfach auf "jetzt" runden -1
                identmedium.Aufbuchungszeitraumvon = datetimeServer.Truncate(TimeSpan.FromHours(1)).AddHours(-1);
            }
            if (identmedium.Aufbuchungszeitraumbis != ApiConst.MinBlueEvoDate && identmedium.Aufbuchungszeitraumbis < datetimeServer)
            {
                //wenn Datum in Vergangenheit ist, einfach auf freigabe bis setzen
                identmedium.Aufbuchungszeitraumbis = ApiConst.MaxBlueEvoDate;
            }
            // Runs after the two checks above, so it compares values that have already been
            // adjusted.
            if (identmedium.Aufbuchungszeitraumbis != ApiConst.MinBlueEvoDate && identmedium.Aufbuchungszeitraumbis < identmedium.Aufbuchungszeitraumvon)
            {
                //wenn freigabe bis vor freigabe von ist einfach auf +24 setzen.
                identmedium.Aufbuchungszeitraumbis = identmedium.Aufbuchungszeitraumvon.AddDays(1);
            }
        }
    }

    /// <summary>
    /// Ermittelt alle geänderten Parameter und gibt sie als <see cref="IEnumerable{T}"/> in Form von <see cref="GlobalEnums.DownSchliessmediumTransaktionsArt"/> zurück.
    /// </summary>
    public static IEnumerable<GlobalEnums.DownSchliessmediumTransaktionsArt> ErmittelParameterAenderung(Schliessmedium current, Schliessmedium modified)
    {
        if (current.GueltigBis != modified.GueltigBis)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.GueltigBis;
        }

        if (current.GueltigVon != modified.GueltigVon)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.GueltigVon;
        }

        if (current.Aufbuchungszeitraumbis != modified.Aufbuchungszeitraumbis)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Aufbuchungszeitraumbis;
        }

        if (current.Aufbuchungszeitraumvon != modified.Aufbuchungszeitraumvon)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Aufbuchungszeitraumvon;
        }

        if (current.AufbuchintervallId != modified.AufbuchintervallId)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.AufbuchintervallId;
        }

        if (current.AufbuchberechtigungId != modified.AufbuchberechtigungId)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.AufbuchberechtigungId;
        }

        if (current.Zeitprofilreferenz1Id != modified.Zeitprofilreferenz1Id)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitprofilreferenz1Id;
        }

        if (current.Zeitprofilreferenz2Id != modified.Zeitprofilreferenz2Id)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitprofilreferenz2Id;
        }

        if (current.Zeitprofilreferenz3Id != modified.Zeitprofilreferenz3Id)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitprofilreferenz3Id;
        }

        if (current.General != modified.General)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.General;
        }

        if (current.Freigabezeit != modified.Freigabezeit)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Freigabezeit;
        }

        if (current.Freieschrankwahl != modified.Freieschrankwahl)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Freieschrankwahl;
        }

        if (current.Dfgberechtigt != modified.Dfgberechtigt)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Dfgberechtigt;
        }

        if (current.Emaberechtigt != modified.Emaberechtigt)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Emaberechtigt;
        }

        if (current.Zeitereignisse != modified.Zeitereignisse)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitereignisse;
        }

        // The PIN byte arrays are compared by content; SequenceEqual throws if either array is
        // null.
        if (modified.UsePinCode != current.UsePinCode
            || !modified.PinPrimaryHash.SequenceEqual(current.PinPrimaryHash)
            || !modified.PinSilentAlarmHash.SequenceEqual(current.PinSilentAlarmHash)
            || !modified.PinSalt.SequenceEqual(current.PinSalt)
            || modified.PinCodeAttempts != current.PinCodeAttempts
            || modified.PinResetRequested != current.PinResetRequested)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Pin;
        }
    }

    /// <summary>
    /// Ermittelt alle geänderten Parameter und gibt sie für ZKZ als <see cref="IEnumerable{T}"/> in Form von <see cref="GlobalEnums.DownSchliessmediumTransaktionsArt"/> zurück.
    /// </summary>
    public static IEnumerable<GlobalEnums.DownSchliessmediumTransaktionsArt> ErmittelParameterAenderungForZkz(Schliessmedium current, Schliessmedium modified)
    {
        if (current.GueltigBis != modified.GueltigBis)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.GueltigBis;
        }

        if (current.GueltigVon != modified.GueltigVon)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.GueltigVon;
        }

        if (current.Aufbuchungszeitraumbis != modified.Aufbuchungszeitraumbis)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Aufbuchungszeitraumbis;
        }

        if (current.Aufbuchungszeitraumvon != modified.Aufbuchungszeitraumvon)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Aufbuchungszeitraumvon;
        }

        if (current.General != modified.General)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.General;
        }

        // An unlock request on a locked medium counts as a change even while the Gesperrt flag
        // itself stays the same.
        if (current.Gesperrt != modified.Gesperrt
            || current.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.Gesperrt
            && modified.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.SollEntsperrtWerden)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Gesperrt;
        }

        if (current.Dfgberechtigt != modified.Dfgberechtigt)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Dfgberechtigt;
        }

        if (current.Emaberechtigt != modified.Emaberechtigt)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Emaberechtigt;
        }

        if (modified.UsePinCode != current.UsePinCode
            || !modified.PinPrimaryHash.SequenceEqual(current.PinPrimaryHash)
            || !modified.PinSilentAlarmHash.SequenceEqual(current.PinSilentAlarmHash)
            || !modified.PinSalt.SequenceEqual(current.PinSalt)
            || modified.PinCodeAttempts != current.PinCodeAttempts
            || modified.PinResetRequested != current.PinResetRequested)
        {
            yield return GlobalEnums.DownSchliessmediumTransaktionsArt.Pin;
        }
    }

    /// <summary>
    /// Sammelt alle geänderten Parameter (in Form von Feldnamen) aus <paramref name="fieldChanges"/>
    /// und gibt deren Anzahl aus, falls diese geändert wurden, hinzugefügt wurden, oder gelöscht wurden
    /// </summary>
    /// <param name="fieldChanges">
    /// Eine Map, die alle geänderten Parameter als <see cref="GlobalEnums.DownSchliessmediumTransaktionsArt"/> und die Anzahl der Übertragungen enthält <see cref="int"/>
    /// </param>
    /// <returns>
    /// Alle Namen, welche Felder geändert, hinzugefügt oder gelöscht wurden als DTO <see cref="SchliessmediumVnFieldChangesDTO"/>
    /// </returns>
    internal static IEnumerable<SchliessmediumVnFieldChangesDTO> ErmittelVNFieldChanges(Dictionary<GlobalEnums.DownSchliessmediumTransaktionsArt, int> fieldChanges)
    {
        // One entry is produced per field name, each carrying the transaction's count; Pin and
        // Gesperrt each expand to two names.
        foreach (var (transaktionsArt, count) in fieldChanges)
        {
            foreach (var fieldName in TransaktionsArtToFeldNamen(transaktionsArt))
            {
                yield return new SchliessmediumVnFieldChangesDTO(fieldName, count);
            }
        }
    }

    /// <summary>
    /// Transaction types with no mapping produce no field names.
    /// </summary>
    private static IReadOnlyList<string> TransaktionsArtToFeldNamen(GlobalEnums.DownSchliessmediumTransaktionsArt transaktionsArt) =>
        transaktionsArt switch
        {
            GlobalEnums.DownSchliessmediumTransaktionsArt.Pin => ["UsePinCode", "PinResetRequested"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.GueltigVon => ["GueltigVon"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.GueltigBis => ["GueltigBis"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Aufbuchungszeitraumvon => ["Aufbuchungszeitraumvon"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Aufbuchungszeitraumbis => ["Aufbuchungszeitraumbis"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.AufbuchintervallId => ["AufbuchintervallId"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.AufbuchberechtigungId => ["AufbuchberechtigungId"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitprofilreferenz1Id => ["Zeitprofilreferenz1Id"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitprofilreferenz2Id => ["Zeitprofilreferenz2Id"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitprofilreferenz3Id => ["Zeitprofilreferenz3Id"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.General => ["General"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Freigabezeit => ["Freigabezeit"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Freieschrankwahl => ["Freieschrankwahl"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Dfgberechtigt => ["Dfgberechtigt"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Emaberechtigt => ["Emaberechtigt"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Zeitereignisse => ["Zeitereignisse"],
            GlobalEnums.DownSchliessmediumTransaktionsArt.Gesperrt => ["Gesperrt", "Sperrstatus"],
            _ => [],
        };

    /// <summary>
    /// Missing or unknown Ids map to profile number 1.
    /// </summary>
    public long ZeitprofilId2Number(long? zpId)
    {
        if (zpId != null)
        {
            var zp = DbContext.ZeitprofilHeader.FirstOrDefault(z => z.Id == zpId);
            if (zp != null)
            {
                return zp.Zeitprofilnummer;
            }
        }
        return 1;
    }

    /// <summary>
    /// Unknown numbers map to Id 1; when several profiles share a number, the first one found is
    /// used.
    /// </summary>
    public long ZeitprofilNumber2Id(long zpNumber)
    {
        var zp = DbContext.ZeitprofilHeader.FirstOrDefault(z => z.Zeitprofilnummer == zpNumber);
        return zp?.Id ?? 1;
    }
}
