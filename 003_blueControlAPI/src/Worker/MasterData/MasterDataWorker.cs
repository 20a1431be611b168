/*
 * Builds the protobuf master data written to an identification medium and to access components: a
 * complete Tap MasterData record, the actuator part of online access control, a Zkz master data
 * record with its actuator list, and the lists of pending local and viral VN commands.
 * GetIdentmediumMasterDataKomplettAsync is the main entry point. It first calls the header,
 * option, validity, permission-management and local-command builders. It then adds time profiles,
 * the permission matrix, the individual locks and, optionally, access control, and updates the
 * counters inside Berechtigungsverwaltung after those parts exist. Data comes from the managers
 * resolved in the constructor and from the shared DbContext, which loads references onto the
 * passed entities. Validity is kept between ApiConst.MinBlueEvoDate and MaxBlueEvoDate, and
 * per-actor windows are sent as day offsets from the medium's start date.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using LocalCVnTransaction = blueControlAPI.WhComm.Common.LocalCVnTransaction;
using ViralCVnTransaction = blueControlAPI.WhComm.Common.ViralCVnTransaction;
using Einzelschliessung = blueControlAPI.WhComm.Common.Einzelschliessung;
using Zkz = blueControlAPI.WhComm.Zkz;

namespace blueControlAPI.Worker.MasterData;

using MasterData = blueControlAPI.WhComm.Tap.MasterData;

#pragma warning disable S3654

public partial class MasterDataWorker
{
    /// <summary>
    /// Upper bound for the individual locks sent to a medium. Longer lists are logged as corrupt
    /// data and truncated, and only entries that pass validation count toward the limit.
    /// </summary>
    private const int MaxEinzelschliessungen = 16;
    /// <summary>
    /// Time profile reference sent for versioned individual locks and for an unset medium time
    /// profile slot.
    /// </summary>
    private const int TimeprofilVariabel = 1;
    /// <summary>
    /// Reference returned for EMA and general permissions in the actuator tuples, where no time
    /// profile applies.
    /// </summary>
    private const int TimeprofilUnbegrenzt = 1;
    /// <summary>
    /// Fixed references for individual locks of type EinzelschliessungVnAnOfflineTkZp1, Zp2 and
    /// Zp3, mapped in GetVnIdentmediumAnOfflineTuerkomponentenEinzelschliessungenAsync.
    /// </summary>
    private const int TimeprofilZeitprofil1 = 121;
    private const int TimeprofilZeitprofil2 = 122;
    private const int TimeprofilZeitprofil3 = 123;
    /// <summary>
    /// First reference number for time profiles carried in the medium itself. The first non-global
    /// profile gets 124, the second 125 and the third 126, in the order the three medium slots are
    /// resolved.
    /// </summary>
    private const int TimeprofilMediumSpecificStart = 124;

    /// <summary>
    /// Gives access to the shared DbContext, the current installation and the service resolver. All
    /// other fields are resolved from it once, in the constructor.
    /// </summary>
    private IApiEnvironment _apiEnvironment;
    private readonly ILogger<MasterDataWorker> _logger;
    private readonly TimeProvider _timeProvider;
    private readonly ITimeZoneHelper _timeZoneHelper;
    private readonly IBerechtigungenManager _berechtigungenManager;
    private readonly ITuerkomponentenZeitprofileManager _tuerkomponentenZeitprofileManager;
    private readonly IZeitprofilHeaderManager _zeitprofilHeaderManager;
    private readonly IVnBefehleLocalManager _vnBefehleLocalManager;
    private readonly IVnBefehleGlobalManager _vnBefehleGlobalManager;

    #region Constructor

    /// <summary>
    /// Resolves every dependency up front, so each service must already be registered in the
    /// environment when the worker is created. A missing service shows up here and not later during
    /// a build.
    /// </summary>
    public MasterDataWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _logger = _apiEnvironment.ResolveService<ILogger<MasterDataWorker>>();
        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        _timeZoneHelper = _apiEnvironment.ResolveService<ITimeZoneHelper>();
        _berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
        _tuerkomponentenZeitprofileManager = _apiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
        _zeitprofilHeaderManager = _apiEnvironment.ResolveService<IZeitprofilHeaderManager>();
        _vnBefehleLocalManager = _apiEnvironment.ResolveService<IVnBefehleLocalManager>();
        _vnBefehleGlobalManager = _apiEnvironment.ResolveService<IVnBefehleGlobalManager>();
    }

    #endregion

    /// <summary>
    /// Assembles the full Tap master data for one medium. The body is created with zero counters by
    /// GetBerechtigungsVerwaltung, and the counts of medium-specific time profiles and booked
    /// individual locks are written into that same object after those lists are built. Passing a
    /// null accessControlTuerkomponente skips access control entirely, and a component that yields
    /// no access control leaves the field unset.
    /// </summary>
    public async Task<MasterData> GetIdentmediumMasterDataKomplettAsync(Schliessmedium identmedium, long aufbuchungsId, Tuerkomponente accessControlTuerkomponente)
    {
        // LocalVnCommands enumerates the lazy projection from GetLocalVnCommandListAsync once,
        // while the items are being added.
        var masterData = new MasterData
        {
            BookingMedium = identmedium.Aufbuchung,
            Header = await GetMasterDataHeaderAsync(identmedium),
            Body = new MasterData.Types.Body
            {
                AufbuchungsId = (uint)aufbuchungsId,
                AdditionalOptions = GetAdditionalOptions(identmedium),
                Schluesselgueltigkeit = GetSchluesselgueltigkeit(identmedium),
                Berechtigungsverwaltung = GetBerechtigungsVerwaltung(identmedium),
                LocalVnCommands = new LocalCVnTransactions { Items = { await GetLocalVnCommandListAsync(identmedium) } }
            },
        };

        // Time profile references always go into the body. The Zeitprofile list and its count are
        // set only when at least one referenced profile was medium-specific and not global.
        var timeProfileData = await GetTimeProfileDataAsync(identmedium);
        masterData.Body.TimeprofileReference = timeProfileData.SpecificReferences;
        if (timeProfileData.SpecificProfiles.Count > 0)
        {
            masterData.Body.Zeitprofile = new Zeitprofile { Items = { timeProfileData.SpecificProfiles } };
            masterData.Body.Berechtigungsverwaltung.CountMediumSpecificTimeprofiles = masterData.Body.Zeitprofile.Items.Count;
        }
        
        // Passing true asks for the complete matrix. GetBerechtigungsMatrixAsync negates the flag
        // before handing it to the permission manager.
        Dictionary<uint, AktorMatrixBerechtigung> berechtigungsMatrix = await GetBerechtigungsMatrixAsync(identmedium.Id, true);
        masterData.Body.MatrixBerechtigung.Add(berechtigungsMatrix);

        IReadOnlyList<Einzelschliessung>  einzelschliessungen = await GetVnIdentmediumAnOfflineTuerkomponentenEinzelschliessungenAsync(identmedium.Id);
        masterData.Body.Einzelschliessungen = new Einzelschliessungen { Items = { einzelschliessungen } };
        // The counter matches the list actually sent, so records skipped as corrupt and entries
        // beyond the sixteen-item limit are not counted.
        masterData.Body.Berechtigungsverwaltung.CountBookedEinzelberechtigung = masterData.Body.Einzelschliessungen.Items.Count;

        if (accessControlTuerkomponente != null)
        {
            var accessControl = await GetAccessControlForOnlineKomponenteAsync(accessControlTuerkomponente, identmedium);
            if (accessControl != null)
            {
                masterData.Body.AccessControl = accessControl;
            }
        }

        return masterData;
    }

    /// <summary>
    /// Describes when and how the medium must be rebooked. The booking type and value are filled
    /// only when rebooking is enabled and an interval exists, and interval types without a mapping
    /// fall back to None and 0.
    /// </summary>
    public async Task<MasterData.Types.Header> GetMasterDataHeaderAsync(Schliessmedium identmedium)
    {
        var bookUpType = BookUpType.None;
        var bookUpValue = 0;
        
        // The pattern checks identmedium for null and captures the interval in one step. When
        // rebooking is off, the header still carries the booking period dates.
        if (identmedium is { Aufbuchung: true } && identmedium.AufbuchIntervall is {} AufbuchIntervall)
        {
            (bookUpType, bookUpValue) = AufbuchIntervall.Intervaltyp switch
            {
                AufbuchIntervalltyp.Stunden => (BookUpType.Hours, AufbuchIntervall.IntervalWertZeit),
                AufbuchIntervalltyp.Tage => (BookUpType.Days, AufbuchIntervall.IntervalWertZeit),
                AufbuchIntervalltyp.Wochentage => (BookUpType.Weekday, (int)AufbuchIntervall.IntervalWertWochentage),
                _ => (BookUpType.None, 0),
            };
        }

        var validTo = identmedium.Aufbuchungszeitraumbis.ToCheckedTimestamp();
        var validFrom = identmedium.Aufbuchungszeitraumvon.ToCheckedTimestamp();
        
        // Loads Aufbuchberechtigung only if it is not yet loaded, so the null check below tells a
        // missing permission apart from one that was never fetched.
        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(identmedium, im => im.Aufbuchberechtigung);
        // The stored number is one-based and the calendar field is zero-based, so Nummer 1 becomes
        // calendar 0. Without a booking permission the calendar is also 0.
        var calendar = identmedium.Aufbuchberechtigung != null ? identmedium.Aufbuchberechtigung.Nummer - 1 : 0;

        return new MasterData.Types.Header
        {
            Calendar = calendar,
            MediumId = identmedium.WHSchliessmediumId,
            TypeBookUp = bookUpType,
            ValueBookUp = bookUpValue,
            ValidTo = validTo,
            ValidFrom = validFrom,
        };
    }

    /// <summary>
    /// Builds access control for an online door component, or returns null when the component
    /// grants no access. Access is granted when ZutrittAktiv is set, or when the touch terminal's
    /// PIN function is active and the medium uses a PIN code. The result combines the medium's
    /// validity window in the door's time zone, optional PIN hash data, per-actuator time profile
    /// and day offsets for components with exactly two actuators, and EMA arm and disarm rights.
    /// </summary>
    public async Task<MasterData.Types.Body.Types.AccessControl> GetAccessControlForOnlineKomponenteAsync(Tuerkomponente tuerkomponente, Schliessmedium identmedium)
    {
        // TouchTerminal must be loaded before the access test below reads PinCodeActive.
        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);
        if (tuerkomponente?.ZutrittAktiv != true
            && !(tuerkomponente?.TouchTerminal?.PinCodeActive == true && identmedium?.UsePinCode == true))
        {
            return null;
        }

        var emaBerechtigt = identmedium?.Emaberechtigt == true;
        // A fixed ten-byte buffer: the medium id goes into the first four bytes in little-endian
        // order, and the remaining bytes stay zero.
        var ausweisnummer = new byte[10];
        // The null-forgiving operator assumes a medium is always passed once access has been
        // granted.
        BinaryPrimitives.WriteInt32LittleEndian(ausweisnummer, identmedium!.WHSchliessmediumId);
        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.Tuer);

        // The door's site decides the time zone used for the midnight-aligned validity window and
        // for the actuator day offsets. A component without a door passes a null site id to the
        // helper.
        var tuerTimeZone = await _timeZoneHelper.GetRelatedTimeZoneAsync(tuerkomponente.Tuer?.StandortId);

        (DateTime controlValidFrom, DateTime controlValidTo) = GetIdentmediumGueltigVonBisForZkStammsatz(identmedium, tuerTimeZone);

        var accessControlTap = new MasterData.Types.Body.Types.AccessControl
        {
            Ausweisnummer = ByteString.CopyFrom(ausweisnummer),
            LenAusweisnummer = 3,
            ValidFrom = controlValidFrom.ToCheckedTimestamp(),
            ValidTo = controlValidTo.ToCheckedTimestamp()
        };

        // PIN data is sent only when the terminal has PIN active and its firmware triplet is known
        // and at least the minimum version required for the PIN function. Older or unknown
        // firmware gets access control without PIN fields.
        if (tuerkomponente?.TouchTerminal is { PinCodeActive: true })
        {
            var firmwareVersion = tuerkomponente.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
            if (firmwareVersion != null && firmwareVersion >= TouchTerminalWorker.MinimumAufbuchleserFirmwareVersionForTouchTerminalPinFunktion)
            {
                accessControlTap.PinCodeHashData = new PinCodeHashData
                {
                    Hash = ByteString.CopyFrom(identmedium.PinPrimaryHash ?? []),
                    SilentAlarmHash = ByteString.CopyFrom(identmedium.PinSilentAlarmHash ?? []),
                    Salt = ByteString.CopyFrom(identmedium.PinSalt ?? [])
                };
                accessControlTap.UsePinCode = identmedium.UsePinCode;
                // A reset is requested only when the medium actually uses a PIN. PinResetRequested
                // alone has no effect.
                accessControlTap.ResetPinCode = identmedium is { UsePinCode: true, PinResetRequested: true };
                // The count of wrong entries is forced to 0 for media without PIN, so a stale
                // attempt counter is not sent.
                accessControlTap.PinCodeWrongEntriesCount = identmedium.UsePinCode ? identmedium.PinCodeAttempts : 0;
            }
        }

        // The list pattern matches only when the component has exactly two actuators and both are
        // non-null. Components with one, three or more actuators keep all actuator fields at their
        // defaults.
        if (tuerkomponente?.AktorenList is [{} aktor1, {} aktor2])
        {
            // Both actuators' individual locks are fetched in one query and then split by AktorId.
            // An actuator with no record keeps reference 0 and offsets 0.
            var masterBerechtigungen = await _berechtigungenManager
                                         .GetIdentmediumEinzelschliessungen(identmedium.Id, [aktor1.Id, aktor2.Id])
                                         .SafeToListAsync();

            if (masterBerechtigungen.FirstOrDefault(b => b.AktorId == aktor1.Id) is {} ber1)
            {
                var (timeprofilRef, validFromRelativeDays, validToRelativeDays, checkValidFromTo) =
                    await GetAccessControlForTapAktorValuesAsync(ber1, identmedium, tuerkomponente.Id, controlValidFrom, controlValidTo, tuerTimeZone);

                accessControlTap.TimeprofileRefActor1 = timeprofilRef;
                accessControlTap.ValidFromActor1 = validFromRelativeDays;
                accessControlTap.ValidToActor1 = validToRelativeDays;
                // CheckValidFromTo is combined with OR across both actuators, so a date-limited
                // permission on either actuator turns the check on.
                accessControlTap.CheckValidFromTo |= checkValidFromTo;
            }

            if (masterBerechtigungen.FirstOrDefault(b => b.AktorId == aktor2.Id) is {} ber2)
            {
                var (timeprofilRef, validFromRelativeDays, validToRelativeDays, checkValidFromTo) =
                    await GetAccessControlForTapAktorValuesAsync(ber2, identmedium, tuerkomponente.Id, controlValidFrom, controlValidTo, tuerTimeZone);

                accessControlTap.TimeprofileRefActor2 = timeprofilRef;
                accessControlTap.ValidFromActor2 = validFromRelativeDays;
                accessControlTap.ValidToActor2 = validToRelativeDays;
                accessControlTap.CheckValidFromTo |= checkValidFromTo;

                // EMA rights come from the medium flag, or from an online EMA permission on the
                // second actuator. The first actuator's permission type is not consulted for EMA.
                emaBerechtigt |= ber2.Berechtigungsart == BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine;
            }
        }

        // Both arming and disarming are granted together, and only on components marked as EMA
        // components.
        if (tuerkomponente.EmaKomponente == true && emaBerechtigt)
        {
            accessControlTap.EmaArmAuthorized = true;
            accessControlTap.EmaDisarmAuthorized = true;
        }

        // The status becomes Aktorberechtigung when either actuator has a non-zero time profile
        // reference or EMA arming was granted. Otherwise it stays Normal. A disabled permission
        // returns reference 0 and therefore does not raise the status.
        accessControlTap.StatusDb = accessControlTap is { TimeprofileRefActor1: > 0 } or
            {
                TimeprofileRefActor2: > 0
            } or
            {
                EmaArmAuthorized: true
            }
            ? MasterData.Types.Body.Types.AccessControl.Types.StatusDatenbank.Aktorberechtigung
            : MasterData.Types.Body.Types.AccessControl.Types.StatusDatenbank.Normal;

        return accessControlTap;
    }

    /// <summary>
    /// Both flags come from the same medium property Zeitereignisse, so lock events and status
    /// messages are always switched on or off together.
    /// </summary>
    public MasterData.Types.Body.Types.AdditionalOptions GetAdditionalOptions(Schliessmedium identmedium)
    {
        return new MasterData.Types.Body.Types.AdditionalOptions
        {
            FlagLockEvents = identmedium.Zeitereignisse,
            FlagStatusMessages = identmedium.Zeitereignisse
        };
    }

    /// <summary>
    /// Builds a map from actuator number to matrix permission. First it collects the distinct
    /// actuator numbers the medium has permissions on and maps each one to its matrix block, so the
    /// sorted set keeps each block once. Then it loads every individual lock inside each block's
    /// actuator range and converts its type. Actuators with no block are dropped, and blocks are
    /// visited in sorted order. Dictionary.Add throws if the same actuator number comes back twice,
    /// for example from overlapping blocks.
    /// </summary>
    public async Task<Dictionary<uint, AktorMatrixBerechtigung>> GetBerechtigungsMatrixAsync(long identmediumId, bool komplett)
    {
        // The komplett flag is passed negated to the manager's second parameter. Distinct runs in
        // the query, before any rows are read.
        var aktorsWithBerechtigung = _berechtigungenManager.GetVnIdentmediumBerechtigungen(identmediumId, !komplett)
                                       .Select(berechtigung => berechtigung.Aktor.Aktornummer)
                                       .Distinct();

        SortedSet<BerechtigungsMatrixBlock> aktorBlocksWithBerechtigung = [];
        await foreach (long aktorNummer in aktorsWithBerechtigung.AsAsyncEnumerable())
        {
            BerechtigungsMatrixBlock block = BerechtigungsMatrix.GetMatrixBlock(aktorNummer);
            if (block != null)
            {
                aktorBlocksWithBerechtigung.Add(block);
            }
        }

        Dictionary<uint, AktorMatrixBerechtigung> aktorBerechtigungDictionary = [];
        foreach (BerechtigungsMatrixBlock block in aktorBlocksWithBerechtigung)
        {
            await foreach (var aktor in _berechtigungenManager
                                            .GetIdentmediumEinzelschliessungen(identmediumId, block.AktorIdStart, block.AktorIdEnd)
                                            .Select(berechtigung => new
                                                { Aktornummer = (uint)berechtigung.Aktor.Aktornummer, berechtigung.Berechtigungsart })
                                            .AsAsyncEnumerable())
            {
                // The dictionary holds every permission inside the block's range, not only the
                // actuator numbers found in the first query. Types the matrix does not carry
                // become KeineBerechtigung through ToAktorBerechtigung.
                aktorBerechtigungDictionary.Add(aktor.Aktornummer, ToAktorBerechtigung(aktor.Berechtigungsart));
            }
        }

        return aktorBerechtigungDictionary;
    }
    
    /// <summary>
    /// Turns the medium's VN individual locks on offline door components into at most sixteen
    /// protobuf entries. Each record's type sets the time profile reference. Records missing
    /// required data, or with an unknown type, are logged and skipped, and skipped records do not
    /// use up a slot. The loop stops as soon as sixteen entries exist, so any later records are
    /// dropped after the warning has been logged.
    /// </summary>
    public async Task<IReadOnlyList<Einzelschliessung>> GetVnIdentmediumAnOfflineTuerkomponentenEinzelschliessungenAsync(long identmediumId)
    {
        var einzelschliessungen = await _berechtigungenManager.GetVnIdentmediumAnOfflineTuerkomponenteEinzelschliessungBerechtigungen(identmediumId)
                                                              .ToListAsync();

        if (einzelschliessungen.Count > MaxEinzelschliessungen)
        {
            // The warning reports the raw count from the database, before invalid records are
            // filtered out.
            LogEinzelschliessungMaximumExceeded(identmediumId, einzelschliessungen.Count, MaxEinzelschliessungen);
        }
        
        List<Einzelschliessung> items = new (MaxEinzelschliessungen);
        foreach (var berechtigung in einzelschliessungen)
        {
            uint? version = null;
            int timeprofil;
            switch (berechtigung.Berechtigungsart)
            {
                // Versioned locks need a version and both dates. They use reference 1 and are the
                // only entries flagged as a hotel application.
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert:
                    if (berechtigung.Version == null)
                    {
                        LogEinzelschliessungVersionCannotBeNull(identmediumId, berechtigung.Berechtigungsart);
                        continue;
                    }

                    if (berechtigung.GueltigVon == null || berechtigung.GueltigBis == null)
                    {
                        LogEinzelschliessungTimeRangeMustBeSet(identmediumId, berechtigung.Berechtigungsart);
                        continue;
                    }
                    
                    version = berechtigung.Version.Value;
                    timeprofil = TimeprofilVariabel;
                    break;
                
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1:
                    timeprofil = TimeprofilZeitprofil1;
                    break;
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2:
                    timeprofil = TimeprofilZeitprofil2;
                    break;
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3:
                    timeprofil = TimeprofilZeitprofil3;
                    break;
                
                // A variable time profile must point to an existing global time profile, and its
                // Zeitprofilnummer is sent directly as the reference. Medium-specific profiles are
                // rejected here because lock entries cannot refer to the medium's own profile
                // list.
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel:
                    if (berechtigung.ZeitprofilBerechtId == null)
                    {
                        LogEinzelschliessungZeitprofilBerechtIdCannotBeNull(identmediumId, berechtigung.Berechtigungsart);
                        continue;
                    }

                    // Runs one database query per variable-profile record inside the loop and
                    // projects only the type and number.
                    var zeitprofilDTO = await _zeitprofilHeaderManager.EntityQueryBase
                                              .Where(zp => zp.Id == berechtigung.ZeitprofilBerechtId)
                                              .Select(zp => new {zp.Zeitprofiltyp, zp.Zeitprofilnummer})
                                              .FirstOrDefaultAsync();
                    if (zeitprofilDTO == null)
                    {
                        LogEinzelschliessungZeitprofilNotFound(identmediumId, berechtigung.ZeitprofilBerechtId.Value);
                        continue;
                    }

                    if (zeitprofilDTO.Zeitprofiltyp != ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
                    {
                        LogEinzelschliessungZeitprofilIsNotGlobal(identmediumId, berechtigung.ZeitprofilBerechtId.Value);
                        continue;
                    }
                                    
                    timeprofil = zeitprofilDTO.Zeitprofilnummer;
                    break;

                default:
                    LogEinzelschliessungInvalidBerechtigungsart(identmediumId, berechtigung.Berechtigungsart);
                    continue;
            }
            
            
            // The entry addresses the actuator by its number. Missing validity dates fall back to
            // the full supported range, ApiConst.MinBlueEvoDate to MaxBlueEvoDate, so
            // non-versioned locks without dates are unrestricted in time.
            Einzelschliessung einzelschliessungProto = new ()
            {
                Header = new Einzelschliessung.Types.Header
                {
                    IdType = Einzelschliessung.Types.Header.Types.IdType.ActuatorId,
                    Id = (uint)berechtigung.Aktor.Aktornummer
                },
                Daten = new Einzelschliessung.Types.Daten
                {
                    Funktion = new Einzelschliessung.Types.Daten.Types.Funktion
                    {
                        FlagArtDerEinzelschliessung = true,
                        FlagHotelAnwendung = berechtigung.Berechtigungsart == BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert,
                        FlagDfgConfiguration = false,
                    },
                    TimeprofileRef = (uint)timeprofil,
                    Version = version ?? 0,
                    ValidFrom = (berechtigung.GueltigVon ?? ApiConst.MinBlueEvoDate).ToCheckedTimestamp(),
                    ValidTo = (berechtigung.GueltigBis ?? ApiConst.MaxBlueEvoDate).ToCheckedTimestamp()
                }
            };
            items.Add(einzelschliessungProto);
            // Checked after the add, so the list stops at exactly MaxEinzelschliessungen entries.
            if (items.Count >= MaxEinzelschliessungen)
            {
                break;
            }
        }

        return items;
    }

    /// <summary>
    /// Copies the medium's own validity dates unchanged, without time zone alignment or clamping.
    /// The window used for access control is clamped separately in
    /// GetIdentmediumGueltigVonBisForZkStammsatz.
    /// </summary>
    public MasterData.Types.Body.Types.Schluesselgueltigkeit GetSchluesselgueltigkeit(Schliessmedium identmedium)
    {
        return new MasterData.Types.Body.Types.Schluesselgueltigkeit
        {
            ValidFrom = identmedium.GueltigVon.ToCheckedTimestamp(),
            ValidTo = identmedium.GueltigBis.ToCheckedTimestamp()
        };
    }

    /// <summary>
    /// Resolves the medium's three time profile slots into references. An empty slot gives
    /// reference 1, a global or untyped profile gives its own number, and any other profile is
    /// converted from its day lists, appended to the returned list, and referenced from 124 upward.
    /// Example: slot 1 global number 5, slot 2 empty, slot 3 medium-specific gives references 5, 1
    /// and 124 with one profile in the list. A slot id that cannot be found throws
    /// ZeitprofilNotFound.
    /// </summary>
    public async Task<TimeProfileData> GetTimeProfileDataAsync(Schliessmedium identmedium)
    {
        var timeProfiles = new List<TimeProfile>(3);
        // The local function appends to timeProfiles, which the caller's list shares. The three
        // awaits must therefore run in slot order so that reference numbers match list positions.
        async Task<int> GetTimeProfilReferenceForZeitprofilId(long? zeitprofilReferenzId)
        {
            if (zeitprofilReferenzId == null)
            {
                return TimeprofilVariabel;
            }

            ZeitprofilHeaderDTO zeitprofil = await _zeitprofilHeaderManager.GetByIdDtoInternalAsync(zeitprofilReferenzId.Value) ??
                                        throw new ZeitprofilNotFound();
            if (zeitprofil.Zeitprofiltyp is null or ZeitprofilHeaderDTO.Zeitprofiltypen.Global)
            {
                return zeitprofil.Zeitprofilnummer;
            }

            // A profile without day lists is converted from an empty list and still uses up a
            // reference number.
            timeProfiles.Add(TimeProfilConverter.ConvertZeitprofilTageslisteToStruct(zeitprofil.ZPTageslisten ?? []));
            return TimeprofilMediumSpecificStart + timeProfiles.Count - 1;
        }

        MasterData.Types.Body.Types.TimeprofileReference timeprofileReference = new()
        {
            TimeprofileRef1 = await GetTimeProfilReferenceForZeitprofilId(identmedium.Zeitprofilreferenz1Id),
            TimeprofileRef2 = await GetTimeProfilReferenceForZeitprofilId(identmedium.Zeitprofilreferenz2Id),
            TimeprofileRef3 = await GetTimeProfilReferenceForZeitprofilId(identmedium.Zeitprofilreferenz3Id)
        };
        return new TimeProfileData(timeprofileReference, timeProfiles);
    }

    /// <summary>
    /// All counters start at zero here. GetIdentmediumMasterDataKomplettAsync overwrites the
    /// individual-lock and medium-specific time profile counts once those lists are built, while
    /// the group lock count stays 0.
    /// </summary>
    public MasterData.Types.Body.Types.Berechtigungsverwaltung GetBerechtigungsVerwaltung(Schliessmedium identmedium)
    {
        return new MasterData.Types.Body.Types.Berechtigungsverwaltung
        {
            Freigabezeit = identmedium.Freigabezeit,
            BerechtigungsmatrixDeaktiviert = false,
            CountBookedEinzelberechtigung = 0,
            CountBookedGruppenschliessung = 0,
            CountMediumSpecificTimeprofiles = 0,
            DfgBerechtigt = identmedium.Dfgberechtigt,
            EmaBerechtigt = identmedium.Emaberechtigt,
            FernberechtigungAktiviert = false,
            FreieSchrankwahl = identmedium.Freieschrankwahl,
            Generalschluessel = identmedium.General,
            Sperrflag = GetSperrflag(identmedium),
            TkBerechtigungenIgnorieren = GetTkBerechtigungenIgnorieren(identmedium),
            MatrixStructure = MasterData.Types.Body.Types.Berechtigungsverwaltung.Types.MatrixStructure.OneBit
        };
    }

    /// <summary>
    /// Works out the lock flag from the Gesperrt flag and the lock status. A medium marked Gesperrt
    /// reports the flag unless its status is already Gesperrt or GesperrtDuringGhsProcessing. An
    /// unmarked medium reports it only when the status is Aktiviert or
    /// DeaktiviertDuringGhsProcessing. A null medium falls into the second branch and gives false.
    /// </summary>
    private static bool GetSperrflag(Schliessmedium identmedium)
    {
        return  identmedium?.Gesperrt == true
        ? identmedium.Sperrstatus is not (BerechtigungsSperrStatus.Gesperrt or BerechtigungsSperrStatus.GesperrtDuringGhsProcessing)
        : identmedium is { Sperrstatus: BerechtigungsSperrStatus.Aktiviert or BerechtigungsSperrStatus.DeaktiviertDuringGhsProcessing };
    }

    /// <summary>
    /// True only for media converted to VN that are not general keys. The pattern also gives false
    /// for a null medium.
    /// </summary>
    public static bool GetTkBerechtigungenIgnorieren(Schliessmedium identmedium)
    {
        return identmedium is { InVnKonvertiert: true, General: false };
    }

    /// <summary>
    /// Collapses the detailed permission types into the four values the one-bit matrix can carry.
    /// Negative and missing permissions become KeineBerechtigung, and GHS, EMA and Zp1 permissions
    /// become Zeitprofil1. Offline-component individual locks map to KeineBerechtigung because they
    /// are sent in the separate Einzelschliessungen list. Null and unlisted types also map to
    /// KeineBerechtigung.
    /// </summary>
    private static AktorMatrixBerechtigung ToAktorBerechtigung(BerechtigungsArtEinzelschliessung? berechtigungsArt)
    {
        return berechtigungsArt switch
        {
            BerechtigungsArtEinzelschliessung.KeineBerechtigung or BerechtigungsArtEinzelschliessung
                .NegativschliessungOnLine or BerechtigungsArtEinzelschliessung.NegativschliessungVn => AktorMatrixBerechtigung
                .KeineBerechtigung,

            BerechtigungsArtEinzelschliessung.BerechtigungGhs or BerechtigungsArtEinzelschliessung
                .EmaBerechtigungGhs or BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1 or BerechtigungsArtEinzelschliessung
                .EmaBerechtigungOffline or BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1 or BerechtigungsArtEinzelschliessung
                .EinzelschliessungVnZp1 or BerechtigungsArtEinzelschliessung.EmaBerechtigungVn => AktorMatrixBerechtigung.Zeitprofil1,

            BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2 or BerechtigungsArtEinzelschliessung
                .GruppenberechtigungVnZp2 or BerechtigungsArtEinzelschliessung
                .EinzelschliessungVnZp2 => AktorMatrixBerechtigung.Zeitprofil2,

            BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3 or BerechtigungsArtEinzelschliessung
                .GruppenberechtigungVnZp3 or BerechtigungsArtEinzelschliessung
                .EinzelschliessungVnZp3 => AktorMatrixBerechtigung.Zeitprofil3,

            BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or
                BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel =>
                AktorMatrixBerechtigung.Zeitprofil1, // Allowed but won't be distributed

            BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel or
                BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1 or
                BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2 or
                BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3 or
                BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert =>
                AktorMatrixBerechtigung.KeineBerechtigung, // Allowed but won't be distributed

            _ => AktorMatrixBerechtigung.KeineBerechtigung,
        };
    }
    
    /// <summary>
    /// Computes one actuator's Tap access values: time profile reference, day offsets from the
    /// medium start, and whether the terminal must check dates. No access, negative GHS, expired,
    /// blocked or block-pending permissions all return zeros, and a zero reference later keeps
    /// StatusDb at Normal.
    /// </summary>
    private async Task<(int Timeprofil1, int ValidFromRelativeDays, int ValidToRelativeDays, bool CheckValidFromTo)> GetAccessControlForTapAktorValuesAsync(Datamodell.DbModell.Einzelschliessung berechtigung, Schliessmedium identmedium, long tuerkomponenteId, DateTime identmediumValidFrom, DateTime identmediumValidTo, TimeZoneInfo timeZone)
    {
        DateTime now = _timeProvider.GetUtcNow().UtcDateTime;
        
        // GueltigBis exactly equal to the current UTC time already counts as expired.
        if (berechtigung.Berechtigungsart is BerechtigungsArtEinzelschliessung.KeineBerechtigung or BerechtigungsArtEinzelschliessung.NegativschliessungGhs
            || (berechtigung.GueltigBis != null && berechtigung.GueltigBis <= now)
            || berechtigung.Sperrstatus is BerechtigungsSperrStatus.Aktiviert or BerechtigungsSperrStatus.DeaktiviertDuringGhsProcessing
                or BerechtigungsSperrStatus.SperrungAngefordert or BerechtigungsSperrStatus.SperrungAngefordertDuringGhsProcessing)
        {
            // disabled access 
            return (0, 0, 0, false);
        }

        // EMA and general permissions ignore the permission's own dates. They cover the medium's
        // whole window from offset 0 and never request a date check.
        if (IsEmaOrGeneralBerechtigung(berechtigung))
        {
            var (_, emaValidToRelativeDays) = GetGueltigVonBisTageOffsetForBerechtigung(identmediumValidFrom, identmediumValidTo, null, null, timeZone);
            return (TimeprofilUnbegrenzt, 0, emaValidToRelativeDays, false);
        }

        var (validFromRelativeDays, validToRelativeDays) = GetGueltigVonBisTageOffsetForBerechtigung(identmediumValidFrom, identmediumValidTo, berechtigung.GueltigVon, berechtigung.GueltigBis, timeZone);

        // The date check is requested only when the permission has a start or end date of its own.
        // Otherwise the terminal relies on the medium's validity.
        var checkValidFromTo = berechtigung.GueltigVon != null || berechtigung.GueltigBis != null;
        var timeprofil = await GetZeitprofilNrAsync(berechtigung,
            identmedium.Zeitprofilreferenz1Id,
            identmedium.Zeitprofilreferenz2Id,
            identmedium.Zeitprofilreferenz3Id,
            tuerkomponenteId);
        
        return (timeprofil, validFromRelativeDays, validToRelativeDays, checkValidFromTo);
    }

    /// <summary>
    /// The Zkz counterpart of GetAccessControlForTapAktorValuesAsync, with the same checks for
    /// disabled access. Unlike the Tap version, EMA and general permissions here keep offsets
    /// computed from the permission's own dates, because the offsets are computed before the EMA
    /// test.
    /// </summary>
    private async Task<(int ZeitprofilNummer, int ValidFromRelativeDays, int ValidToRelativeDays)> GetAccessControlForZkzAktorValuesAsync(Datamodell.DbModell.Einzelschliessung berechtigung, DateTime identmediumGueltigVon, DateTime identmediumGueltigBis, long? identmediumZeitprofilreferenz1Id, long? identmediumZeitprofilreferenz2Id, long? identmediumZeitprofilreferenz3Id, long tuerkomponenteId, TimeZoneInfo timeZone)
    {
        DateTime now = _timeProvider.GetUtcNow().UtcDateTime;

        if (berechtigung.Berechtigungsart is BerechtigungsArtEinzelschliessung.KeineBerechtigung or BerechtigungsArtEinzelschliessung.NegativschliessungGhs
            || (berechtigung.GueltigBis != null && berechtigung.GueltigBis <= now)
            || berechtigung.Sperrstatus is BerechtigungsSperrStatus.Aktiviert or BerechtigungsSperrStatus.DeaktiviertDuringGhsProcessing
                or BerechtigungsSperrStatus.SperrungAngefordert or BerechtigungsSperrStatus.SperrungAngefordertDuringGhsProcessing)
        {
            // disabled access 
            return (0, 0, 0);
        }

        var (validFromRelativeDays, validToRelativeDays) = GetGueltigVonBisTageOffsetForBerechtigung(identmediumGueltigVon, identmediumGueltigBis, berechtigung.GueltigVon, berechtigung.GueltigBis, timeZone);
        
        if (IsEmaOrGeneralBerechtigung(berechtigung))
        {
            return (TimeprofilUnbegrenzt, validFromRelativeDays, validToRelativeDays);
        }

        var timeprofilNr = await GetZeitprofilNrAsync(berechtigung,
            identmediumZeitprofilreferenz1Id,
            identmediumZeitprofilreferenz2Id,
            identmediumZeitprofilreferenz3Id,
            tuerkomponenteId);
        
        return (timeprofilNr, validFromRelativeDays, validToRelativeDays);
    }

    /// <summary>
    /// Turns a permission's dates into day offsets from the medium's start, after narrowing them to
    /// the medium's window. A null permission date compares as false, so the medium's date is used.
    /// The start offset is never negative, and the end offset is at least one more than the start
    /// offset. Example: the medium starts on day 0, and a permission from day 4 to day 9 gives a
    /// start offset of 4 and an end offset of 10. An end before the start offset is raised to start
    /// plus 1.
    /// </summary>
    internal static (int ValidFromRelativeDays, int ValidToRelativeDays) GetGueltigVonBisTageOffsetForBerechtigung(DateTime identmediumGueltigVon, DateTime identmediumGueltigBis, DateTime? berechtigungGueltigVon, DateTime? berechtigungGueltigBis, TimeZoneInfo timeZone)
    {
        DateTime gueltigVon = berechtigungGueltigVon > identmediumGueltigVon ? berechtigungGueltigVon.Value : identmediumGueltigVon;
        var validFromRelativeDays = int.Max(TimeZoneHelper.ComputeDifferenceInDays(identmediumGueltigVon, gueltigVon, timeZone), 0);

        // Takes the earlier of the permission's end and the medium's end. A null permission end
        // keeps the medium's end.
        DateTime gueltigBis = berechtigungGueltigBis < identmediumGueltigBis ? berechtigungGueltigBis.Value : identmediumGueltigBis;
        var validToRelativeDays = int.Max(TimeZoneHelper.ComputeDifferenceInDays(identmediumGueltigVon, gueltigBis, timeZone) + 1, validFromRelativeDays + 1); // Custom ValidationRange must span at least 1 day.
        // Checks whether the medium start plus the end offset passes the last supported date. If
        // it does, the offset is reduced by one day.
        if (identmediumGueltigVon.AddDays(validToRelativeDays) > ApiConst.MaxBlueEvoDate)
        {
            // Tap comes to an end with one day buffer, so just put a similar buffer here
            validToRelativeDays--;
        }
        
        return (validFromRelativeDays, validToRelativeDays);
    }

    /// <summary>
    /// Chooses the time profile id: an explicit ZeitprofilBerechtId wins, and otherwise the group
    /// types Zp1 to Zp3 use the medium's matching slot. The id is then resolved to the number this
    /// door component uses. No id, including an empty medium slot, returns 0 without a lookup.
    /// </summary>
    private async Task<int> GetZeitprofilNrAsync(Datamodell.DbModell.Einzelschliessung berechtigung, 
        long? identmediumZeitprofilreferenz1Id, long? identmediumZeitprofilreferenz2Id, long? identmediumZeitprofilreferenz3Id, long tuerkomponenteId)
    {
        var zeitprofilId = berechtigung.ZeitprofilBerechtId 
                           ?? berechtigung.Berechtigungsart switch
                           {
                               BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 => identmediumZeitprofilreferenz1Id,
                               BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 => identmediumZeitprofilreferenz2Id,
                               BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3 => identmediumZeitprofilreferenz3Id,
                               _ => null
                           };

        return zeitprofilId != null
            ? await _tuerkomponentenZeitprofileManager.GetZeitprofilNrForTuerkomponenteAsync(zeitprofilId.Value, tuerkomponenteId)
            : 0;
    }

    /// <summary>
    /// Produces the medium's access validity window aligned to local midnight and kept inside the
    /// supported range. Booked media whose interval is not a date range use the booking period, and
    /// all others use GueltigVon and GueltigBis. The start is set to local midnight, raised to the
    /// midnight after MinBlueEvoDate when it falls too early, and capped at MaxBlueEvoDate. The end
    /// is never earlier than the start and never later than MaxBlueEvoDate.
    /// </summary>
    private static (DateTime GueltigVon, DateTime GueltigBis) GetIdentmediumGueltigVonBisForZkStammsatz(Schliessmedium identmedium, TimeZoneInfo timeZone)
    {
        DateTime gueltigVon;
        DateTime gueltigBis;
        // The extended property pattern also needs AufbuchIntervall to be non-null, so a booked
        // medium without an interval uses its ordinary validity dates.
        if (identmedium is { Aufbuchung: true, AufbuchIntervall.Intervaltyp: not AufbuchIntervalltyp.Datumszeitraum })
        {
            gueltigVon = identmedium.Aufbuchungszeitraumvon;
            gueltigBis = identmedium.Aufbuchungszeitraumbis;
        }
        else
        {
            gueltigVon = identmedium.GueltigVon;
            gueltigBis = identmedium.GueltigBis;
        }
        
        gueltigVon = TimeZoneHelper.ComputeLocalMidnight(gueltigVon, timeZone);
        if (gueltigVon < ApiConst.MinBlueEvoDate)
        {
            gueltigVon = TimeZoneHelper.ComputeLocalMidnight(ApiConst.MinBlueEvoDate.AddDays(1), timeZone);
        }
        
        if (gueltigVon > ApiConst.MaxBlueEvoDate)
        {
            gueltigVon = ApiConst.MaxBlueEvoDate;
        }
        
        // The end is compared with the adjusted start, so an end before a raised start collapses
        // the window to a single instant.
        if (gueltigBis < gueltigVon)
        {
            gueltigBis = gueltigVon;
        }

        if (gueltigBis > ApiConst.MaxBlueEvoDate)
        {
            gueltigBis = ApiConst.MaxBlueEvoDate;
        }
        
        // Both values are marked as UTC before they are turned into timestamps by
        // ToCheckedTimestamp.
        return (gueltigVon.AssumeUtcKind(), gueltigBis.AssumeUtcKind());
    }

    /// <summary>
    /// Counts as unlimited when the permission is online EMA or GHS, or when its previous type,
    /// BerechtigungsartAlt, was a GHS negative lock.
    /// </summary>
    private static bool IsEmaOrGeneralBerechtigung(Datamodell.DbModell.Einzelschliessung berechtigung)
    {
        return berechtigung.Berechtigungsart == BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine
         || berechtigung.BerechtigungsartAlt == BerechtigungsArtEinzelschliessung.NegativschliessungGhs
         || berechtigung.Berechtigungsart == BerechtigungsArtEinzelschliessung.BerechtigungGhs;
    }

    /// <summary>
    /// Loads the still-open local VN commands linked to this medium and converts each into a
    /// transaction. Commands that are expired by time or marked Abgelaufen, Fehler or Erfolgreich
    /// are left out. The Select result is lazy, so the conversion runs again each time the sequence
    /// is enumerated and creates new objects each time.
    /// </summary>
    public async Task<IEnumerable<LocalCVnTransaction>> GetLocalVnCommandListAsync(Schliessmedium identmedium)
    {
        // Read once, outside the projection, so every transaction carries the same installation
        // number.
        var anlagennummer = _apiEnvironment.GetAnlage().Anlagennummer;
        var now = _timeProvider.GetUtcNow().UtcDateTime;
        var list = await _vnBefehleLocalManager.EntityQueryBase
                               .AsNoTracking()
                               .Where(vb => vb.ValidUntil > now
                                         && vb.CommandStatus != VnBefehlStatus.Abgelaufen
                                         && vb.CommandStatus != VnBefehlStatus.Fehler
                                         && vb.CommandStatus != VnBefehlStatus.Erfolgreich
                                         && vb.Identmedien.Any(im => im.IdentmediumId == identmedium.Id))
                               .Select(vb => new
                               {
                                   vb.Id,
                                   vb.TransactionId,
                                   vb.ExecuteBeforeAccessCheck,
                                   vb.ValidUntil,
                                   vb.Command,
                                   vb.Tuerkomponente.KomponentenId,
                                   vb.Tuerkomponente.LanbeNex
                               })
                               .ToListAsync();

        return list.Select(vb =>
                   {
                       var ret = vb.Command.ConvertToLocalCVnTransaction();
                       ret.TransactionId = vb.TransactionId;
                       // A medium marked as VN command favourite forces every command to run
                       // before the access check, whatever the command's own setting.
                       ret.TransactionBeforeAccess = identmedium.VnBefehlFavorit || vb.ExecuteBeforeAccessCheck;
                       ret.ValidTo = vb.ValidUntil.ToCheckedTimestamp();
                       ret.ComponentId = (uint)vb.KomponentenId;
                       ret.ComponentLanbenex = (uint)vb.LanbeNex;
                       ret.Anlagennummer = anlagennummer;
                       return ret;
                   });
    }
    
    /// <summary>
    /// Loads the installation-wide viral VN commands that are still valid and not finished, without
    /// linking them to any medium. As with the local list, the returned projection is lazy and
    /// converts on each enumeration.
    /// </summary>
    public async Task<IEnumerable<ViralCVnTransaction>> GetViralVnCommandListAsync()
    {
        var now = _timeProvider.GetUtcNow().UtcDateTime;
        var list = await _vnBefehleGlobalManager.EntityQueryBase
                               .AsNoTracking()
                               .Where(vb => vb.ValidUntil > now
                                         && vb.CommandStatus != VnBefehlStatus.Abgelaufen
                                         && vb.CommandStatus != VnBefehlStatus.Fehler
                                         && vb.CommandStatus != VnBefehlStatus.Erfolgreich
                                         && vb.IsViral == true)
                               .Select(vb => new
                               {
                                   vb.Id,
                                   vb.TransactionId,
                                   vb.ExecuteBeforeAccessCheck,
                                   vb.ValidUntil,
                                   vb.Command
                               })
                               .ToListAsync();

        return list.Select(vb =>
                   {
                       var ret = vb.Command.ConvertToViralCVnTransaction();
                       ret.TransactionId = vb.TransactionId;
                       ret.TransactionBeforeAccess = vb.ExecuteBeforeAccessCheck;
                       ret.ValidTo = vb.ValidUntil.ToCheckedTimestamp();
                       return ret;
                   });
    }

    #region Zeitzonen

    /// <summary>
    /// Builds the Zkz actuator list as a dense array where position n-1 describes the actuator with
    /// key n, from key 1 up to the highest key. Missing keys, null actuators and actuators without
    /// a permission get zero entries, so positions stay aligned. Example: keys 1 and 3 give three
    /// entries, with entry 2 zeroed. An empty dictionary returns an empty array, and keys below 1
    /// are never visited.
    /// </summary>
    public async Task<IReadOnlyList<Zkz.MasterData.Types.Aktor>> GetZkzAktorenListAsync(
        Schliessmedium identmedium, 
        Dictionary<int, Aktor> zkzAktoren,
        TimeZoneInfo timeZone)
    {
        if (zkzAktoren.Count <= 0)
        {
            return Array.Empty<Zkz.MasterData.Types.Aktor>();
        }

        var zkzAktorenMaxKey = zkzAktoren.Keys.Max();
        var zkzAktorenList = new List<Zkz.MasterData.Types.Aktor>(zkzAktorenMaxKey);
        // A locked medium gets all-zero entries for every position without querying permissions.
        if (GetSperrflag(identmedium))
        {
            for (var i = 1; i <= zkzAktorenMaxKey; i++)
            {
                zkzAktorenList.Add(new Zkz.MasterData.Types.Aktor
                {
                    BerechtigungZeitprofil = 0,
                    ValidFromRelativeDays = 0,
                    ValidToRelativeDays = 0,
                });
            }

            return zkzAktorenList;
        }

        var (gueltigVon, gueltigBis) = GetIdentmediumGueltigVonBisForZkStammsatz(identmedium, timeZone);
        
        // All permissions for the present actuators are loaded in one query. Each actuator then
        // takes the first matching record by AktorId.
        var einzelschliessungList = await _berechtigungenManager
            .GetIdentmediumEinzelschliessungen(identmedium.Id, zkzAktoren.Values.WhereNotNull().Select(it => it.Id).ToHashSet())
            .SafeToListAsync();
        
        for (var n = 1; n <= zkzAktorenMaxKey; n++)
        {
            if (zkzAktoren.TryGetValue(n, out var zkzAktor) && zkzAktor != null)
            {
                var einzelschliessung = einzelschliessungList.FirstOrDefault(ber => ber.AktorId == zkzAktor.Id);
                if (einzelschliessung != null)
                {
                    var (timeProfilRef, validFromRelativeDays, validToRelativeDays) = await
                        GetAccessControlForZkzAktorValuesAsync(einzelschliessung, gueltigVon, gueltigBis,
                        identmedium.Zeitprofilreferenz1Id, identmedium.Zeitprofilreferenz2Id, identmedium.Zeitprofilreferenz3Id, zkzAktor.TuerkomponenteId, timeZone);
                    
                    zkzAktorenList.Add(new Zkz.MasterData.Types.Aktor
                    {
                        BerechtigungZeitprofil = timeProfilRef,
                        ValidFromRelativeDays = validFromRelativeDays,
                        ValidToRelativeDays = validToRelativeDays
                    });
                    
                    continue;
                }
            }
            
            zkzAktorenList.Add(new Zkz.MasterData.Types.Aktor
            {
                BerechtigungZeitprofil = 0,
                ValidFromRelativeDays = 0,
                ValidToRelativeDays = 0
            });
        }

        return zkzAktorenList;
    }

    #endregion

    /// <summary>
    /// Builds the Zkz master data record without its actuator list, which GetZkzAktorenListAsync
    /// supplies separately. Validity uses the same clamped, midnight-aligned window as the actuator
    /// offsets, so both must be built with the same time zone. Date checking is always on and EMA
    /// switching always off. PIN fields are added only when the caller reports PIN support, and
    /// follow the same rules as in Tap access control.
    /// </summary>
    public Zkz.MasterData GetZkzMasterDataWithoutAktorenList(Schliessmedium identmedium, TimeZoneInfo timeZone, bool isPinSupported)
    {
        var (controlValidFrom, controlValidTo) = GetIdentmediumGueltigVonBisForZkStammsatz(identmedium, timeZone);
        
        var accessControlZkz = new Zkz.MasterData
        {
            MediumIdInt = identmedium.WHSchliessmediumId,
            ValidFrom = controlValidFrom.ToCheckedTimestamp(),
            ValidTo = controlValidTo.ToCheckedTimestamp(),
            Sperrflag = GetSperrflag(identmedium),
            Settings = new Zkz.MasterData.Types.Settings
            {
                CheckValidFromTo = true,
                EmaScharfSchalten = false,
                EmaUnscharfSchalten = false,
            },
        };

        if (isPinSupported)
        {
            accessControlZkz.Settings.PinCodeHashData = new PinCodeHashData
            {
                Hash = ByteString.CopyFrom(identmedium.PinPrimaryHash ?? []),
                SilentAlarmHash = ByteString.CopyFrom(identmedium.PinSilentAlarmHash ?? []),
                Salt = ByteString.CopyFrom(identmedium.PinSalt ?? [])
            };
            accessControlZkz.Settings.UsePinCode = identmedium.UsePinCode;
            accessControlZkz.Settings.ResetPinCode = identmedium is { UsePinCode:true, PinResetRequested: true };
            accessControlZkz.Settings.PinCodeWrongEntriesCount = identmedium.UsePinCode ? identmedium.PinCodeAttempts : 0;
        }

        return accessControlZkz;
    }

    #region Logging

    /// <summary>
    /// Source-generated log methods, all at Error level, for corrupt individual-lock data found
    /// while building master data. Each has its own event id for filtering.
    /// </summary>
    [LoggerMessage(544200031, LogLevel.Error, "Einzelschliessung corrupt data for identification medium {identmediumId}. Too many individual locks ({count}/{maximumCount}).")]
    private partial void LogEinzelschliessungMaximumExceeded(long identmediumId, int count, int maximumCount);
    [LoggerMessage(1492771011, LogLevel.Error, "Einzelschliessung corrupt data for identification medium {identmediumId}. Version cannot be null for type {berechtigungsart}.")]
    private partial void LogEinzelschliessungVersionCannotBeNull(long identmediumId, BerechtigungsArtEinzelschliessung? berechtigungsart);
    [LoggerMessage(625942447, LogLevel.Error, "Einzelschliessung corrupt data for identification medium {identmediumId}. ZeitprofilBerechtId cannot be null for type {berechtigungsart}.")]
    private partial void LogEinzelschliessungZeitprofilBerechtIdCannotBeNull(long identmediumId, BerechtigungsArtEinzelschliessung? berechtigungsart);
    [LoggerMessage(2051406619, LogLevel.Error, "Einzelschliessung corrupt data for identification medium {identmediumId}. Time profile {zeitprofilId} does not exist.")]
    private partial void LogEinzelschliessungZeitprofilNotFound(long identmediumId, long zeitprofilId);
    [LoggerMessage(59645828, LogLevel.Error, "Einzelschliessung corrupt data for identification medium {identmediumId}. Time profile {zeitprofilId} is no global time profile.")]
    private partial void LogEinzelschliessungZeitprofilIsNotGlobal(long identmediumId, long zeitprofilId);
    [LoggerMessage(1743318270, LogLevel.Error, "Einzelschliessung corrupt data for identification medium {identmediumId}. Invalid type {berechtigungsart}.")]
    private partial void LogEinzelschliessungInvalidBerechtigungsart(long identmediumId, BerechtigungsArtEinzelschliessung? berechtigungsart);
    [LoggerMessage(182673250, LogLevel.Error, "Einzelschliessung corrupt data for identification medium {identmediumId}. GueltigVon and GueltigBis must be set for type {berechtigungsart}.")]
    private partial void LogEinzelschliessungTimeRangeMustBeSet(long identmediumId, BerechtigungsArtEinzelschliessung? berechtigungsart);
    #endregion
}
