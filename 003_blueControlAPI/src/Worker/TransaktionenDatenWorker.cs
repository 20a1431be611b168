/*
 * Turns one stored transaction into the list of PgCommand objects that write its data into a door
 * component's memory. ErzeugeCommandDatenAsync finds the component through the transaction's actor
 * and switches on the transaction type. Each type goes to its own builder: application or device
 * data writes for component settings, standard-list entries for permissions, time profiles, DFG
 * calendar, day changings and DST intervals, and a device-data write for the actor configuration.
 * List builders go through CreateMemoryExternStandardListWriteEntriesCommands, which splits the
 * entries into commands whose size is bounded by maxCommandLength. Each returned command is then
 * stamped with transaction id, component id and LanbeNex.
 */
using System.Buffers;
using System.Buffers.Binary;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using AutoMapper;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.ZylStructs;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryExtern;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryIntern;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm.Door;
using blueControlAPI.WhComm.Info;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker;

internal sealed partial class TransaktionenDatenWorker
{
    /// <summary>
    /// Used only to project Aktor rows to AktorDTO in the DownKomponente branch.
    /// </summary>
    private IMapper _mapper;

    // Maximale Anzahl Bytes, die in einem WhComm-Comand pro DataCommand übertragen werden sollen.
    internal const ushort MaxBxpCommandLength = 1800;
    internal const ushort MaxVnCommandLength = 255;
    /// <summary>
    /// These names must match the named groups in the pattern of KomponentCommandDatenRegex; only
    /// NewValueGroup is read in this class.
    /// </summary>
    internal const string NewValueGroup = "newValue";
    internal const string OldValueGroup = "oldValue";
    internal const string InitGroup = "init";

    public TransaktionenDatenWorker(IMapper mapper)
    {
        _mapper = mapper;
    }

    /// <summary>
    /// Returns (false, []) when the component, the permission or its closing medium cannot be
    /// found. Types with no builder still return true with an empty list. maxCommandLength is
    /// passed only to the builders for the complete permission list, the DFG calendar, holidays and
    /// DST days. Setting writes and time profiles produce one command per entry, whatever the
    /// limit.
    /// </summary>
    public async Task<(bool Success, List<PgCommand> Commands)> ErzeugeCommandDatenAsync(
        IApiEnvironment apiEnvironment,
        Transaktion trans,
        ITuerkomponentenManager tkManager,
        ushort maxCommandLength)
    {
        // A transaction without AktorId looks up actor id 0.
        var tuerkompDto = tkManager.GetByAktorId(trans.AktorId.GetValueOrDefault());
        if (tuerkompDto is null)
        {
            return (false, []);
        }

        List<PgCommand> pgCommandList;
        switch (trans.Transaktionstyp)
        {
            case TransaktionsTyp.DownKomponente:
                // The actors are loaded in Aktornummer order because the DefaultStatusAktor1/2
                // settings read AktorenList by position 0 and 1.
                var aktoren = await apiEnvironment.DbContext.Aktoren
                    .Where(e => e.TuerkomponenteId == tuerkompDto.Id)
                    .SafeProjectTo<Aktor, AktorDTO>(_mapper)
                    .OrderBy(a => a.Aktornummer)
                    .SafeToListAsync();
                tuerkompDto.AktorenList = aktoren;
                pgCommandList = await ErzeugeKomponenteCommandDatenAsync(trans, tuerkompDto, apiEnvironment, tkManager);
                break;

            case TransaktionsTyp.DownBerechtigung:
                // Picks PermissionActuator1 or PermissionActuator2 from the actor's position on
                // the component; this can throw for an actor that is not first or second.
                var aktorBerechtungListNr = await GetPermissionsActuatorListFromAktorAsync(trans, apiEnvironment.DbContext, tuerkompDto);

                // Loads the navigation only if it is not loaded yet, so the null check below sees
                // the real relation.
                await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(trans, t => t.Berechtigung);
                var berecht = trans.Berechtigung;
                if (berecht is null)
                {
                    return (false, []);
                }

                await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(berecht, b => b.Schliessmedium);
                var schliessmedium = berecht.Schliessmedium;
                if (schliessmedium is null)
                {
                    return (false, []);
                }

                // The medium id is the entry index in the actuator's permission list, so each
                // medium has a fixed slot.
                var berechtigungCommand = ErzeugeBerechtigungCommandDaten(
                    (uint)schliessmedium.WHSchliessmediumId, // 1 .. 65.535; <= MAX_ALLOWEDSM
                    berecht,
                    aktorBerechtungListNr);
                berechtigungCommand.TransaktionsId = (uint)trans.Id;
                berechtigungCommand.KomponentenId = tuerkompDto.KomponentenId;
                berechtigungCommand.LanbeNex = tuerkompDto.LanbeNex;
                pgCommandList = [berechtigungCommand];
                break;

            case TransaktionsTyp.DownBerechtigungKomplett:
                aktorBerechtungListNr = await GetPermissionsActuatorListFromAktorAsync(trans, apiEnvironment.DbContext, tuerkompDto);
                // The list starts with the initialize command, so it comes before every write
                // command in list order.
                pgCommandList = [];

                // StandardListInitialize Befehl
                pgCommandList.Add(new PgCommand
                {
                    DataCommand = new blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryExtern.StandardListInitialize.CmdData
                    {
                        StandardList = aktorBerechtungListNr,
                    },
                });

                // Erzeugung von StandardListWriteEntries-Befehlen

                var berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();

                // Query nach Einzelschließungen holen
                var query = await berechtigungenManager.FilterEinzelschliessungenForDownBerechtigungKomplettAsync(trans.AktorId);

                // Sorting by WHSchliessmediumId puts the lowest id first and the highest last; the
                // batch bounds below rely on this.
                var einzelschliessungenList = await query
                    .IgnoreAutoIncludes()
                    .Include(b => b.Schliessmedium)
                    .OrderBy(b => b.Schliessmedium.WHSchliessmediumId)
                    .SafeToListAsync();

                // With no permissions only the initialize command is sent.
                if (einzelschliessungenList.Count > 0)
                {

                    // Example: permissions for media 5, 7 and 9 give minSm 5, maxSm 9 and a batch
                    // of 5 slots. Slots 0, 2 and 4 are filled, and the batch is written starting
                    // at list index 5.
                    var minSm = einzelschliessungenList[0].Schliessmedium.WHSchliessmediumId;
                    var maxSm = einzelschliessungenList[^1].Schliessmedium.WHSchliessmediumId;
                    var batch = new PermissionsActuator[maxSm - minSm + 1];
                    foreach (var einzelschliessung in einzelschliessungenList)
                    {
                        // Slots for ids without a permission keep the array's default value. If
                        // two permissions share a medium id, the later one in the sorted list
                        // overwrites the earlier.
                        batch[einzelschliessung.Schliessmedium.WHSchliessmediumId - minSm] = new(einzelschliessung);
                    }

                    pgCommandList.AddRange(CreateMemoryExternStandardListWriteEntriesCommands(
                        aktorBerechtungListNr,
                        (uint)minSm, // 1 .. 65.535; <= MAX_ALLOWEDSM
                        batch,
                        maxCommandLength));
                }
                break;

            case TransaktionsTyp.DownZeitprofil:
                pgCommandList = ErzeugeZeitprofilCommandDaten(trans, tkManager, tuerkompDto);
                break;

            case TransaktionsTyp.DownDfgKalender:
                var dfgCommand = await ErzeugeDfgKalenderCommandDatenAsync(tkManager, tuerkompDto, maxCommandLength);
                pgCommandList = dfgCommand;
                break;

            case TransaktionsTyp.DownFeiertagSondertag:
            case TransaktionsTyp.DownFeiertagRegion:
                // The holiday and DST builders need the Tuerkomponente entity rather than the DTO,
                // so it is read again by id.
                var tkomp = await tkManager.GetByIdAsync(tuerkompDto.Id);
                if (tkomp is null)
                {
                    return (false, []);
                }

                pgCommandList = ErzeugeTageCommandDaten(tkManager, tkomp, maxCommandLength);
                break;

            case TransaktionsTyp.DownUmschalttag:
                var tkomp2 = await tkManager.GetByIdAsync(tuerkompDto.Id);
                if (tkomp2 is null)
                {
                    return (false, []);
                }

                pgCommandList = ErzeugeSwUmschaltTageCommandDaten(tkManager, tkomp2, maxCommandLength);
                break;

            case TransaktionsTyp.WriteActorConfig:
                var cmdData = await CreateWriteActorConfigCommandAsync(apiEnvironment, tuerkompDto);
                pgCommandList = [new()
                {
                    DataCommand = cmdData,
                }];
                break;

            case TransaktionsTyp.DownSchliessmedium:
            case TransaktionsTyp.DownZkz:
            case TransaktionsTyp.DownAufbuchkalender:
            case TransaktionsTyp.DownBsBefehl:
            // These types are handled above the actor level, so they yield no command but still
            // count as success.
            default:
                // kein Kommando für Aktorenebene
                pgCommandList = [];
                break;
        }

        // Every builder's output, including the permission command already stamped above, gets the
        // same ids here, so the answer can be matched to its transaction.
        foreach (var pgCommand in pgCommandList)
        {
            // allen Kommandos das Transaktions-Id und Tkomponenten-Id zuweisen (Zuordnung im OnAnswer des PgResponders).
            pgCommand.TransaktionsId = (uint)trans.Id;
            pgCommand.KomponentenId = tuerkompDto.KomponentenId;
            pgCommand.LanbeNex = tuerkompDto.LanbeNex;
        }

        return (true, pgCommandList);
    }

    /// <summary>
    /// Erzeugt das Schreibkommando für eine Komponenten-Einstellung. Der Wert der
    /// <see cref="DownKomponenteTransaktionsArt"/> ist die Adresse der Einstellung in den
    /// Applikationsdaten der Komponente (BatteryConfig und die Relais-Grundzustände: in den
    /// Gerätedaten). Der Wert kommt aus der Komponente, beim Zeitzonen-Offset, beim Batterietyp und
    /// bei der maximalen Schrankbelegung aus den Transaktionsdaten. Eine Art ohne bekannte
    /// Kodierung (EntnommeneLadung) ergibt, wie der default-Fall oben, kein Kommando.
    /// </summary>
    static async Task<List<PgCommand>> ErzeugeKomponenteCommandDatenAsync(Transaktion trans, TuerkomponenteDTO tuerkompDto, IApiEnvironment apiEnvironment, ITuerkomponentenManager tkManager)
    {
        // The enum value of the kind is also the byte offset of the setting in the component's
        // data (see below).
        var art = (DownKomponenteTransaktionsArt)trans.TransaktionsArt;
        // The lazy newValue group takes the text before the first ';'. For example, "5;3" gives
        // newValue "5" and oldValue "3", and "120 <Init> " gives newValue "120" with init matched.
        // Null Daten becomes "", so newValue is empty. Since `.` does not match a line break, data
        // with a line break does not match, and newValue is empty then.
        var datenMatch = KomponentCommandDatenRegex().Match(trans.Daten ?? string.Empty);
        var newValue = datenMatch.Success ? datenMatch.Groups[NewValueGroup].Value : string.Empty;

        // Arms guarded by `when` fall through to the final `_ => null` if parsing fails. For
        // example, ZeitzonenOffset with Daten "abc" yields no command.
        byte[]? data = art switch
        {
            DownKomponenteTransaktionsArt.AnzahlVerwendeteAktoren => U8(tuerkompDto.AnzahlVerwendeteAktoren),
            DownKomponenteTransaktionsArt.MitAkustischerSignalisierung => U8(tuerkompDto.MitAkustischerSignalisierung),
            DownKomponenteTransaktionsArt.EmaAngebunden => U8(tuerkompDto is { EmaKomponente: true, Betriebsart: TuerkomponenteDTO.Betriebsarten.EmaBerechtigung }),
            DownKomponenteTransaktionsArt.Dauerfreigabe => U8(tuerkompDto.MitDauerfreigabe),
            DownKomponenteTransaktionsArt.PraesenzberechtigungAktiv => U8(tuerkompDto.Betriebsart == TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung),
            DownKomponenteTransaktionsArt.BatterieManagement => U8(tuerkompDto.MitBatteriemanagement),
            DownKomponenteTransaktionsArt.PassivZylinder => U8(tuerkompDto.PassivZylinder),
            DownKomponenteTransaktionsArt.DisableGueltigBis => U8(tuerkompDto.DisableGueltigBis),
            DownKomponenteTransaktionsArt.SupportAccessWithVersionControl => U8(tuerkompDto.Hotelkomponente),
            DownKomponenteTransaktionsArt.DisableGueltigBisFuerPoweradapterschliessung => U8(tuerkompDto.DisableGueltigBisFuerPoweradapterschliessung),
            DownKomponenteTransaktionsArt.UseKeyUnlockTime => U8(tuerkompDto.UseKeyUnlockTime),
            // Freigabezeiten in Sekunden, auf der Komponente in ms
            DownKomponenteTransaktionsArt.Freigabezeit => U16((tuerkompDto.Freigabezeit ?? 0) * 1000L),
            DownKomponenteTransaktionsArt.Freigabezeit2 => U16((tuerkompDto.Freigabezeit2 ?? 0) * 1000L),
            // Präsenzzeit in Sekunden zählt nur bei Präsenzberechtigung, sonst 1000 ms
            DownKomponenteTransaktionsArt.Praesenzzeit => U16(tuerkompDto.Betriebsart == TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung && tuerkompDto.Praesenzzeit is { } praesenzzeit ? praesenzzeit * 1000L : 1000),
            DownKomponenteTransaktionsArt.DfgRelativeAbschaltzeit => U16(tuerkompDto.DfgRelativeAbschaltzeit ?? 0),
            DownKomponenteTransaktionsArt.DfgPraesenzNachlaufzeit => U8(tuerkompDto.DfgPraesenzNachlaufzeit),
            DownKomponenteTransaktionsArt.DfgPraesenzSignalInterval => U8(tuerkompDto.DfgPraesenzSignalInterval),
            DownKomponenteTransaktionsArt.DfgUseCalendar => U8(tuerkompDto.DfgKalenderId is not null),
            DownKomponenteTransaktionsArt.EmaUmschaltungPraesenzzeit => U16(tuerkompDto.EmaUmschaltungPraesenzzeitMs ?? 0),
            DownKomponenteTransaktionsArt.EmaPulslaenge => U16(tuerkompDto.EmaPulslaengeMs ?? 0),
            DownKomponenteTransaktionsArt.EmaUmschaltzeit => U16(tuerkompDto.EmaUmschaltzeitMs ?? 0),
            // Zeitzonen-Offset in Minuten (i16), als Dezimalzahl in den Transaktionsdaten
            DownKomponenteTransaktionsArt.ZeitzonenOffset when short.TryParse(newValue, out var offsetMinuten) => I16(offsetMinuten),
            // Ereignisse aus: Zutrittsereignisse nicht protokollieren
            DownKomponenteTransaktionsArt.EreignisseAus => U8(!tuerkompDto.EreignisseAus),
            DownKomponenteTransaktionsArt.EreignissetransportVn => U8(tuerkompDto.EreignisseTransport),
            DownKomponenteTransaktionsArt.FreieSchrankwahlAutoOpenOrLockRelativeMinutes => U16(tuerkompDto.FreieSchrankwahlAutoOpenOrLockRelativeMinutes ?? 0),
            DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayIntervalSeconds => U8(tuerkompDto.FreieSchrankwahlDisplayIntervalSeconds),
            DownKomponenteTransaktionsArt.BatteryConfig when byte.TryParse(newValue, out var batterietypId) => [batterietypId],
            // Relais-Grundzustand (Gerätedaten): 0 = NormallyOpen, 1 = NormallyClosed
            DownKomponenteTransaktionsArt.DefaultStatusAktor1 => U8((int?)tuerkompDto.AktorenList?.ElementAtOrDefault(0)?.KonfigurationCbNr),
            DownKomponenteTransaktionsArt.DefaultStatusAktor2 => U8((int?)tuerkompDto.AktorenList?.ElementAtOrDefault(1)?.KonfigurationCbNr),
            DownKomponenteTransaktionsArt.EmaUmschaltmodus => U8((int?)tuerkompDto.EmaUmschaltmodusCbNr),
            DownKomponenteTransaktionsArt.EmaPegelWennScharfgeschaltet => U8((int?)tuerkompDto.EmaPegelWennScharfgeschaltetCbNr),
            DownKomponenteTransaktionsArt.EmaPegelBeiAlarm => U8((int?)tuerkompDto.EmaPegelBeiAlarmCbNr),
            DownKomponenteTransaktionsArt.EmaPegelWennScharfschaltbereit => U8((int?)tuerkompDto.EmaPegelWennScharfschaltbereitCbNr),
            DownKomponenteTransaktionsArt.ArtDauerfreigabe => U8((int?)tuerkompDto.ArtDauerfreigabeCbNr),
            // Nummer des Dauerfreigabe-Zeitprofils auf der Komponente, 0 = keins
            DownKomponenteTransaktionsArt.Dauerstromzeitprofil => U8((int)await CommonRequestFactory.Parameter.GetTimeProfileAsync(apiEnvironment, tuerkompDto)),
            DownKomponenteTransaktionsArt.DfgPraesenzAbsenzzeit => U8(tuerkompDto.DfgPraesenzAbsenzzeit),
            // Türbezeichnung (sonst Komponenten-Id) in den 60 Bytes des Komponentennamens, UTF-8, mit 0 aufgefüllt
            DownKomponenteTransaktionsArt.KomponentenName => Name60(GetTuerKompBezeichnung(apiEnvironment.DbContext, tuerkompDto)),
            // Reset des Auslieferungszustands
            DownKomponenteTransaktionsArt.KomponenteInDeliveryState => [0],
            DownKomponenteTransaktionsArt.FreieSchrankwahlMode => U8((int?)tuerkompDto.FreieSchrankwahlModeCbNr),
            DownKomponenteTransaktionsArt.FreieSchrankwahlMaximumNumberOfOccupations when byte.TryParse(newValue, out var maxBelegungen) => [maxBelegungen],
            // Uhrzeiten als Minute des Tages
            DownKomponenteTransaktionsArt.FreieSchrankwahlAutoOpenOrLockFixedMinuteOfDay => U16(tuerkompDto.FreieSchrankwahlAutoOpenOrLockFixedTime?.TotalMinutes() ?? 0),
            DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayMode => U8((int?)tuerkompDto.FreieSchrankwahlDisplayMode),
            DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayStartMinuteOfDay => U16(tuerkompDto.FreieSchrankwahlDisplayStartTime?.TotalMinutes() ?? 0),
            DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayStopMinuteOfDay => U16(tuerkompDto.FreieSchrankwahlDisplayStopTime?.TotalMinutes() ?? 0),
            _ => null,
        };

        // Also reached for kinds without an arm and for failed parses in the guarded arms.
        if (data is null)
        {
            // kein Kommando für diese Einstellung
            return [];
        }

        // Only battery type and the two relay default states go to device data; every other
        // setting goes to application data. Both use the kind's numeric value as ByteOffset.
        IApiDoorCmdData dataCommand = art is DownKomponenteTransaktionsArt.BatteryConfig or DownKomponenteTransaktionsArt.DefaultStatusAktor1 or DownKomponenteTransaktionsArt.DefaultStatusAktor2
            ? new WriteDeviceData.CmdData { ByteOffset = (ushort)art, Data = data }
            : new WriteAppData.CmdData { ByteOffset = (ushort)art, Data = data };
        return [new() { DataCommand = dataCommand }];

        // Booleans become 1 or 0, a byte is kept, an int is clamped to 0..255, and anything else,
        // including null, becomes 0.
        static byte[] U8(object? value) => [value switch { bool b => (byte)(b ? 1 : 0), byte by => by, int i => byte.CreateSaturating(i), _ => 0 }];

        // Clamps to 0..65535 before writing little-endian, so negative values become 0.
        static byte[] U16(long value)
        {
            var bytes = new byte[2];
            BinaryPrimitives.WriteUInt16LittleEndian(bytes, ushort.CreateSaturating(value));
            return bytes;
        }

        // The rest of the 60 bytes stays zero. The conversion status is ignored, so a name longer
        // than 60 UTF-8 bytes is cut to what fits.
        static byte[] Name60(string name)
        {
            var bytes = new byte[60];
            System.Text.Unicode.Utf8.FromUtf16(name, bytes, out _, out _);
            return bytes;
        }

        // Little-endian, with the sign kept; -60 minutes is written as its two's complement.
        static byte[] I16(short value)
        {
            var bytes = new byte[2];
            BinaryPrimitives.WriteInt16LittleEndian(bytes, value);
            return bytes;
        }
    }

    /// <summary>
    /// Maps the transaction's actor to the first or second permission list of its component.
    /// </summary>
    static async Task<StandardList> GetPermissionsActuatorListFromAktorAsync(Transaktion trans, ApiDbContext dbContext, TuerkomponenteDTO tuerkompDto)
    {
        // A component with one actor always uses list 1, and the database is not queried.
        if (tuerkompDto.AnzahlAktoren == 1)
        {
            return StandardList.PermissionActuator1;
        }

        // Ordering by Aktornummer and then Id makes the position stable even when two actors share
        // a number.
        var tkAktorIdList = await dbContext.Aktoren
                       .Where(a => a.TuerkomponenteId == tuerkompDto.Id)
                       .OrderBy(a => a.Aktornummer)
                       .ThenBy(a => a.Id)
                       .Select(a => a.Id)
                       .ToListAsync();
        // Position 0 maps to list 1 and position 1 to list 2. Any other position, including -1 for
        // an actor not on this component, throws ObjectIsInvalid. A null AktorId throws when
        // .Value is read.
        return tkAktorIdList.IndexOf(trans.AktorId!.Value) switch
        {
            0 => StandardList.PermissionActuator1,
            1 => StandardList.PermissionActuator2,
            _ => throw new ObjectIsInvalid($"Actor with id {trans.AktorId} is invalid for transaction with id {trans.Id}"),
        };
    }

    /// <summary>taken from Lanbebex botDoor</summary>
    [GeneratedRegex(@"\A(?<newValue>.*?)(?:;(?<oldValue>.*?))?(?<init> <Init> )?\z")]
    internal static partial Regex KomponentCommandDatenRegex();

    /// <summary>
    /// Looks up the door by primary key and falls back to the component id when there is no door.
    /// </summary>
    public static string GetTuerKompBezeichnung(ApiDbContext dbContext, TuerkomponenteDTO tuerkompDto)
    {
        var tuer = tuerkompDto.TuerId.HasValue ? dbContext.Tueren.Find(tuerkompDto.TuerId.Value!) : null;
        return GetTuerKompBezeichnung(tuer, tuerkompDto.KomponentenId);
    }

    /// <summary>
    /// Loads the Tuer navigation if needed before choosing the label.
    /// </summary>
    public static string GetTuerKompBezeichnung(ApiDbContext dbContext, Tuerkomponente tuerkomponente)
    {
        dbContext.EnsureReferenceLoaded(tuerkomponente, tk => tk.Tuer);
        return GetTuerKompBezeichnung(tuerkomponente.Tuer, tuerkomponente.KomponentenId);
    }

    static string GetTuerKompBezeichnung(Tuer? tuer, int? komponentenId)
    {
        // Uses the door name when it is non-empty, otherwise the component id as text, and "0"
        // when both are missing.
        return tuer != null && !string.IsNullOrEmpty(tuer.Tuername) ? tuer.Tuername : komponentenId?.ToString() ?? "0";
    }

    /// <summary>
    /// Erzeugt die Kommandodaten für einen Berechtigungseintrag in der Aktorliste.
    /// </summary>
    internal static PgCommand ErzeugeBerechtigungCommandDaten(uint schliessmediumId, Einzelschliessung berechtigung, StandardList aktorList = StandardList.PermissionActuator1)
    {
        // Serializes the permission as one entry at index schliessmediumId of the given list.
        PermissionsActuator data = new (berechtigung);
        var pgCommand = CreateMemoryExternStandardListWriteEntriesCommand(aktorList, schliessmediumId, data);
        return pgCommand;
    }

    /// <summary>
    /// Daten selects the profiles: a number of 2 or more writes that single profile,
    /// "permanent-release" writes the permanent-release profile, and anything else writes all
    /// profiles of the component. One command is made per profile.
    /// </summary>
    static List<PgCommand> ErzeugeZeitprofilCommandDaten(
        Transaktion transaktion,
        ITuerkomponentenManager tuerkomponentenManager,
        TuerkomponenteDTO tuerkompDto)
    {
        var invalid = false;
        IReadOnlyList<blueControlAPI.WhComm.Common.TimeProfile> readOnlyTimeProfiles;
        uint firstIndex;
        // "0" and "1" parse but fail the >= 2 test, so they fall to the later branches and end up
        // writing all profiles.
        if (uint.TryParse(transaktion.Daten, out var profilNr) && profilNr >= 2)
        {
            // Profile numbers start at 2 while list indices start at 0; for example, profile 5
            // goes to index 3.
            firstIndex = profilNr - 2;

            var profil = tuerkomponentenManager.GetTimeProfileByNr((int)profilNr);
            if (profil?.Valid == blueControlAPI.WhComm.Common.TimeProfile.Types.IntervalValiditiy.Valid)
            {
                readOnlyTimeProfiles = [profil];
            }
            else
            {
                invalid = true;
                readOnlyTimeProfiles = [];
            }
        }
        else if (transaktion.Daten == "permanent-release")
        {
            // Slot 63 holds the component's permanent-release profile.
            firstIndex = 63;
            var profil = tuerkompDto.ZeitprofildauerfreigabeId.HasValue ? tuerkomponentenManager.GetTimeProfileById(tuerkompDto.ZeitprofildauerfreigabeId.Value) : null;
            if (profil?.Valid == blueControlAPI.WhComm.Common.TimeProfile.Types.IntervalValiditiy.Valid)
            {
                readOnlyTimeProfiles = [profil];
            }
            else
            {
                invalid = true;
                readOnlyTimeProfiles = [];
            }
        }
        else
        { // all 
            // All profiles are written consecutively from index 0.
            firstIndex = 0;
            var tkomp = tuerkomponentenManager.GetKomponenteByAktorId(transaktion.AktorId.GetValueOrDefault());
            readOnlyTimeProfiles = tuerkomponentenManager.GetTimeProfiles(tkomp);
        }

        var pgCommands = new List<PgCommand>();
        if (!invalid)
        {
            var zylTimeProfiles = readOnlyTimeProfiles.AsTimeProfileStructs();

            foreach (var zylTimeProfile in zylTimeProfiles)
            {
                // Each time profile entry is 85 bytes. A profile whose valid field is 0 is sent as
                // all zeros, which clears that slot.
                var entry = new byte[85];
                if (zylTimeProfile.valid != 0)
                {
                    zylTimeProfile.ToSpan(entry);
                }
                // The post-increment gives each profile the next slot.
                var pgCommand = CreateMemoryExternStandardListWriteEntriesCommand(
                    StandardList.TimeProfiles,
                    firstIndex++,
                    1,
                    entry);
                pgCommands.Add(pgCommand);
            }
        }
        else
        {
            // A missing or invalid profile produces a single two-byte entry at its slot instead of
            // the profile data.
            var pgCommand = CreateMemoryExternStandardListWriteEntriesCommand(
                    StandardList.TimeProfiles,
                    firstIndex,
                    1,
                    [0, 1]); // invalid
            pgCommands.Add(pgCommand);
        }

        return pgCommands;
    }

    static async Task<List<PgCommand>> ErzeugeDfgKalenderCommandDatenAsync(ITuerkomponentenManager tkManager, TuerkomponenteDTO tuerkompDto, ushort maxCommandLength)
    {
        var relevantEntriesOrEmpty = await tkManager.GetRelevantDfgCalendarEntriesAsync(tuerkompDto.Id);

        // The calendar always has 30 slots; extra relevant entries beyond the first 30 are
        // dropped.
        var entries = relevantEntriesOrEmpty
            .Take(30)
            .Select(ts => DfgKalenderEintrag.FromDates(ts.Beginn, ts.Ende))
            .ToList();
        // For example, 12 entries give 18 zero entries, so all 30 slots are overwritten and old
        // dates do not remain.
        var missing = 30 - entries.Count;
        if (missing > 0)
        {
            entries.AddRange(Enumerable.Repeat<DfgKalenderEintrag>(new() { Beginn = 0, Ende = 0 }, missing));
        }

        var pgCommands = CreateMemoryExternStandardListWriteEntriesCommands(
            StandardList.DFGCalendar,
            0,
            entries,
            maxCommandLength);

        return pgCommands;
    }

    /// <summary>
    /// The day-changing entries come from the component manager and are written from slot 0, split
    /// by maxCommandLength.
    /// </summary>
    static List<PgCommand> ErzeugeTageCommandDaten(ITuerkomponentenManager tkManager, Tuerkomponente tkomp, ushort maxCommandLength)
    {
        var list = tkManager
            .GetDayChangingsAndSetLetzteFeiertagZeit(tkomp, 10, 312)
            .AsDayChangingStructs();

        var pgCommands = CreateMemoryExternStandardListWriteEntriesCommands(
            StandardList.DayChanging,
            0, // immer Index 0
            list,
            maxCommandLength);

        return pgCommands;
    }

    /// <summary>
    /// DST intervals are written the same way as day changings, from slot 0 in chunks.
    /// </summary>
    static List<PgCommand> ErzeugeSwUmschaltTageCommandDaten(ITuerkomponentenManager tkManager, Tuerkomponente tkomp, ushort maxCommandLength)
    {
        var list = tkManager
            .GetDstIntervals(tkomp)
            .AsDstIntervaStructs();

        var pgCommands = CreateMemoryExternStandardListWriteEntriesCommands(
            StandardList.DstInterval,
            0, // immer Index 0
            list,
            maxCommandLength);

        return pgCommands;
    }

    // Aus Lanbebex botDoor
    // Achtung: wird hier eine statische Konfiguration abgefeuert, muss das entsprechende Bit in der
    //          vor CmdWriteActorConfig zu übertragenden application_setting_data gesetzt sein!
    internal static async Task<WriteDeviceData.CmdData> CreateWriteActorConfigCommandAsync(IApiEnvironment apiEnvironment, TuerkomponenteDTO tuerkompDto)
    {
        // Aktorenkonfigurationen
        var doorClient = apiEnvironment.ResolveService<Door.DoorClient>();
        // Missing hardware and firmware values are sent as 0.
        var aktorConfigurationResponse = await doorClient.GetActorDefaultConfigAsync(new()
        {
            ComponentType = (int)tuerkompDto.KomponentenTyp!,
            HardwareType = (blueControlAPI.WhComm.Common.HardwareType)tuerkompDto.HardwareversionTypId.GetValueOrDefault(),
            HardwareIteration = tuerkompDto.HardwareversionIteration.GetValueOrDefault(),
            FirmwareVersionMajor = tuerkompDto.FirmwareversionMajor.GetValueOrDefault(),
            FirmwareVersionMinor = tuerkompDto.FirmwareversionMinor.GetValueOrDefault(),
            FirmwareVersionPatch = tuerkompDto.FirmwareversionPatch.GetValueOrDefault(),
        });
        // An error in the response makes this method throw, so ErzeugeCommandDatenAsync throws
        // too.
        aktorConfigurationResponse.Error.ThrowIfError();
        return new()
        {
            ByteOffset = 164, //  StandardLists.StandardListConfigSta1Index
            Data = aktorConfigurationResponse.Response!.DefaultActuatorConfig.ToByteArray(),
        };
    }

    /// <summary>
    /// Wraps already-serialized entries in one write command; entries must hold numberOfEntries
    /// entries back to back.
    /// </summary>
    static PgCommand CreateMemoryExternStandardListWriteEntriesCommand(StandardList liste, uint offset, uint numberOfEntries, byte[] entries)
    {
        var pgCommand = new PgCommand
        {
            DataCommand = new StandardListWriteEntries.CmdData
            {
                StandardList = liste,
                Offset = offset,
                NumberOfEntries = numberOfEntries,
                Entries = entries,
            },
        };
        return pgCommand;
    }

    /// <summary>
    /// Writes the single entry at index offset.
    /// </summary>
    static PgCommand CreateMemoryExternStandardListWriteEntriesCommand<TEntry>(StandardList liste, uint offset, TEntry entry)
        where TEntry : blueControlAPI.Resources.ApiStructs.IData
    {
        // The buffer is sized from the entry itself, so any IData entry fits exactly.
        var entries = new byte[entry.GetBinaryLength()];
        entry.ToSpan(entries);
        return CreateMemoryExternStandardListWriteEntriesCommand(liste, offset, 1, entries);
    }

    /// <summary>
    /// Writes the entries one after another from index offset on, split into as many commands as
    /// maxCommandLength needs; each command carries whole entries, at least one.
    /// </summary>
    static List<PgCommand> CreateMemoryExternStandardListWriteEntriesCommands<TEntry>(StandardList liste, uint offset, IReadOnlyList<TEntry> entries, ushort maxCommandLength)
        where TEntry : blueControlAPI.Resources.ApiStructs.IData
    {
        var pgCommands = new List<PgCommand>();
        // An empty list produces no commands.
        for (var first = 0; first < entries.Count;)
        {
            // The length of the first entry in the chunk is used for every entry in it, so the
            // entries must be the same size.
            var binaryLength = entries[first].GetBinaryLength();
            // Math.Max avoids division by zero for a zero-length entry. The lower bound 1 means an
            // entry longer than maxCommandLength still goes out alone, above the limit. Example:
            // with 255 bytes and 8-byte entries, 31 entries fit, so 70 entries become commands of
            // 31, 31 and 8.
            var count = Math.Clamp(maxCommandLength / Math.Max(binaryLength, 1), 1, entries.Count - first);
            var data = new byte[count * binaryLength];
            for (var i = 0; i < count; i++)
            {
                entries[first + i].ToSpan(data.AsSpan(i * binaryLength, binaryLength));
            }

            // Each chunk starts at the list offset plus the number of entries already written; in
            // the example above, the offsets are 0, 31 and 62.
            pgCommands.Add(CreateMemoryExternStandardListWriteEntriesCommand(liste, offset + (uint)first, (uint)count, data));
            first += count;
        }

        return pgCommands;
    }
}
