/*
 * Builds the database entities for a BDE import from the imported key-medium and door-component
 * records: key media, programming cards, persons, door components (including side B of Be61
 * components) and doors. Each creator copies the record's fields onto a new entity marked as
 * Depot. It returns null, logs or throws when required identity data is missing or malformed. The
 * GetOrCreate methods reuse entities from a caller-supplied list of newly created ones, and for
 * doors also from the database. When nothing matches, they create a new entity, number it from a
 * start index in UploadDaten plus the caller's index, and append it to that list.
 * CreateTuerkomponenteBe61 needs the side-A component that CreateTuerkomponenteAsync returned for
 * the same record.
 */
using AutoMapper;
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using System.Globalization;
using static blueControlAPI.Datamodell.DTO.BatterietypDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Worker.BdeImport
{
    public partial class BdeImportWorker : IBdeImportWorker
    {
        /// <summary>
        /// Returns null, so no entity is created, for stationary readers, multi readers, callboxes
        /// and programming adapters, and also for any record without an Iso1443Uid. That second
        /// case is logged first.
        /// </summary>
        private Schliessmedium? CreateSchliessmedium(BdeSchliessmedium bdeItem, long auftragsnummer)
        {
            switch (bdeItem.Bauform)
            {
                case SchliessmediumDTO.Bauformen.Stationaerleser:
                case SchliessmediumDTO.Bauformen.Multileser:
                case SchliessmediumDTO.Bauformen.Callbox:
                case SchliessmediumDTO.Bauformen.Programmieradapter:
                    return null;
            }

            if (bdeItem.Iso1443Uid == null)
            {
                // The log names the entity type and the calling method, so a skipped medium can be
                // traced back to its SchliessmediumId.
                LogKeineId(nameof(Schliessmedium), bdeItem.SchliessmediumId, nameof(CreateSchliessmedium));
                return null;
            }

            VersionTriplet? b = null;
            VersionTriplet? sw = null;
            VersionTriplet? hw = null;

            // Version strings are parsed only for active keys. For every other Bauform, b, sw and
            // hw stay null, so all version fields on the entity are null. The TryParse results are
            // not checked.
            if (bdeItem.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
            {
                VersionTriplet.TryParse(bdeItem.Bootloaderversion, out b);
                VersionTriplet.TryParse(bdeItem.Softwareversion, out sw);
                VersionTriplet.TryParse(bdeItem.Hardwareversion, out hw);
            }

            // The result is always marked Depot. A null Zusatzkennung becomes an empty string. A
            // TransponderTyp string that Enum.TryParse cannot match, including null, becomes
            // Transpondertypen.Unknown. The validity bounds are converted from second counts by
            // WhCommHelper. The software triplet fills the firmware Major/Minor/Patch fields, and
            // the hardware triplet fills SystemId/TypId/Iteration. Only active keys get a starting
            // battery capacity of 100 percent.
            return new()
            {
                LanbeNex = bdeItem.LANBENEX,
                NXPId = bdeItem.Iso1443Uid,
                WHSchliessmediumId = bdeItem.SchliessmediumId,
                Zusatzkennung = bdeItem.Zusatzkennung ?? string.Empty,
                Sicherheitsbereich = bdeItem.Sicherheitsbereich,
                AnzahlTeilsicherheitsbereiche = bdeItem.AnzahlTeilsicherheitsbereiche,
                TeilsicherheitsbereichId1 = bdeItem.TeilsicherheitsbereichId1,
                TeilsicherheitsbereichId2 = bdeItem.TeilsicherheitsbereichId2,
                TeilsicherheitsbereichId3 = bdeItem.TeilsicherheitsbereichId3,
                TeilsicherheitsbereichId4 = bdeItem.TeilsicherheitsbereichId4,
                TeilsicherheitsbereichId5 = bdeItem.TeilsicherheitsbereichId5,
                TeilsicherheitsbereichId6 = bdeItem.TeilsicherheitsbereichId6,
                TeilsicherheitsbereichId7 = bdeItem.TeilsicherheitsbereichId7,
                TeilsicherheitsbereichId8 = bdeItem.TeilsicherheitsbereichId8,
                TeilsicherheitsbereichId9 = bdeItem.TeilsicherheitsbereichId9,
                TeilsicherheitsbereichId10 = bdeItem.TeilsicherheitsbereichId10,
                Depot = true,
                Transpondertyp = Enum.TryParse(bdeItem.TransponderTyp, out SchliessmediumDTO.Transpondertypen transpondertyp) ? transpondertyp : SchliessmediumDTO.Transpondertypen.Unknown,
                Schliessmediumtyp = bdeItem.SchliessmediumTyp,
                Bauform = bdeItem.Bauform,
                GueltigVon = WhCommHelper.GetDateTimeFromSeconds2019(bdeItem.GueltigAbUint),
                GueltigBis = WhCommHelper.GetDateTimeFromSeconds2019(bdeItem.GueltigBisUint),
                Zeitprofilreferenz1Id = bdeItem.Zeitprofil,
                Zeitprofilreferenz2Id = 1, //Soll 24 Stunden frei sein
                Zeitprofilreferenz3Id = 1, //Soll 24 Stunden frei sein
                Freigabezeit = bdeItem.Freigabezeit,
                Bootloaderversion = b?.ToString(),
                FirmwareversionMajor = sw?.Major,
                FirmwareversionMinor = sw?.Minor,
                FirmwareversionPatch = sw?.Patch,
                HardwareversionSystemId = hw?.Major,
                HardwareversionTypId = hw?.Minor,
                HardwareversionIteration = hw?.Patch,
                BdeAuftragsnummer = auftragsnummer,
                AkkuRestkapazitaetProzent = bdeItem.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel ? 100 : null
            };
        }

        /// <summary>
        /// Programming cards carry only identity fields, Bauform and the Depot flag. There is no
        /// Bauform filter here, so the only reason for a null result is a missing Iso1443Uid, which
        /// is logged.
        /// </summary>
        private Programmierkarte? CreateProgrammierkarte(BdeSchliessmedium bdeItem)
        {
            if (bdeItem.Iso1443Uid == null)
            {
                LogKeineId(nameof(Programmierkarte), bdeItem.SchliessmediumId, nameof(CreateProgrammierkarte));
                return null;
            }

            return new()
            {
                LanbeNex = bdeItem.LANBENEX,
                NXPId = bdeItem.Iso1443Uid,
                WHSchliessmediumId = bdeItem.SchliessmediumId,
                Bauform = bdeItem.Bauform,
                Depot = true
            };
        }

        /// <summary>
        /// Persons are matched by exact first and last name against neuePersonen only, not against
        /// the database. A name seen again later in the same import reuses the first Person and
        /// keeps the number that index produced.
        /// </summary>
        private Person GetOrCreatePerson(
            BdeImportDaten importDaten,
            BdeSchliessmedium bdeItem,
            int index,
            SystemeinstellungenDTO systemeinstellungen,
            List<Person> neuePersonen)
        {
            // Without UploadDaten there is no start index for Personalnummer, so the import is
            // aborted with BdeSchliessplanIsEmpty.
            if (importDaten.UploadDaten == null)
            {
                throw new BdeSchliessplanIsEmpty();
            }

            // Beschreibung1 is used as the last name and Beschreibung2 as the first name. Null
            // becomes an empty string, so two records without names match each other.
            string nachname = bdeItem.Beschreibung1 ?? "";
            string vorname = bdeItem.Beschreibung2 ?? "";
            Person? person = neuePersonen.FirstOrDefault(per => per.Vorname == vorname && per.Nachname == nachname) ?? null;

            if (person == null)
            {
                // For example, a PersonalnummerStartIndex of 1000 and an index of 5 give 1005. The
                // result is then formatted according to the leading-zeros system setting. Because
                // reused persons consume no number, gaps can appear.
                int personalnummer = importDaten.UploadDaten.PersonalnummerStartIndex + index;
                person = new Person
                {
                    Personalnummer = PersonManager.PersonalnummerToString(personalnummer, systemeinstellungen.PersonalnummerLeadingZeros),
                    Nachname = nachname,
                    Vorname = vorname
                };
                // Appending here is what lets later records with the same name find this person.
                neuePersonen.Add(person);
            }
            return person;
        }

        /// <summary>
        /// Steps run in this order: fill the base entity, adjust the free-locker parameters, set
        /// the control-unit versions, set the battery data, build the actors for each component
        /// type, and finally apply EMA defaults for the Beofte types. Malformed actor data throws
        /// BdeNumberOfAktorenIncorrect, and a failed Be61 actor number parse throws from
        /// uint.Parse.
        /// </summary>
        private async Task<Tuerkomponente?> CreateTuerkomponenteAsync(
            IReadOnlyList<BatteryParameters> batteryTableEntries,
            BdeImportDaten importDaten,
            BdeTuerkomponente bdeItem)
        {
            // The checked casts throw OverflowException when a security area value exceeds 255.
            // BdeAuftragsnummer falls back to 0 without UploadDaten. ArtDauerfreigabeCbNr is null
            // only when Dauerfreigabe is false.
            Tuerkomponente tuerkomponente = new()
            {
                LanbeNex = bdeItem.LANBENEX,
                KomponentenId = bdeItem.TuerkomponentenId,
                Zusatzkennung = StringHelper.PadLeftIfNotNullOrEmpty(bdeItem.Zusatzkennung, 7, '0'),
                Sicherheitsbereich = checked((byte)bdeItem.Sicherheitsbereich),
                Teilsicherheitsbereich = checked((byte)bdeItem.Teilsicherheitsbereich),
                Depot = true,
                Bauform = bdeItem.Bauform,
                Produktname = bdeItem.Produktname,
                ProduktTyp = bdeItem.Typ,
                Sonderausfuehrung = bdeItem.Sonderausfuehrung,
                VdsKomponente = bdeItem.VdsKomponente,
                ExKomponente = bdeItem.ExKomponente,
                Laengea = bdeItem.LaengeA,
                Laengeb = bdeItem.LaengeB,
                Faerbung = bdeItem.Faerbung,
                Freigabezeit = bdeItem.Freigabezeit,
                Betriebsart = Betriebsarten.Standard,
                OnlineKomponente = bdeItem.Bauform
                    is Bauformen.Onlineleser
                    or Bauformen.Aufbuchleser,
                // Alle Aufbuchleser sind inaktiv.
                Aktiv = bdeItem.Bauform == Bauformen.Aufbuchleser ? false : null,
                Funkmodulinformationen = bdeItem.FunkmodulInfo,
                AnzahlAktoren = bdeItem.AnzahlAktoren,
                Hardwareversion = bdeItem.Hardwareversion,
                Firmwareversion = bdeItem.Softwareversion,
                Bootloaderversion = bdeItem.Bootloaderversion,
                BdeAuftragsnummer = importDaten.UploadDaten?.Auftragsnummer ?? 0,
                FreieSchrankwahlModeCbNr = default(FreieSchrankwahlModes),
                Anzahlschliessungen = 0,
                Batterieanzahlschliessungen = 0,
                MitAkustischerSignalisierung = bdeItem.AkustischeSignalisierung,
                MitOptischerSignalisierung = bdeItem.OptischeSignalisierung,
                MitRelaisboxen = bdeItem.AnbindungRelaisboxen,
                MitDauerfreigabe = bdeItem.Dauerfreigabe,
                MitPraesenzberechtigung = bdeItem.Praesenzberechtigung,
                MitFreierSchrankwahl = bdeItem.FreieSchrankwahl,
                MitTuerzustandserkennung = bdeItem.Tuerzustandserkennung,
                MitFunkvernetzung = bdeItem.Funkvernetzung,
                MitBatteriemanagement = bdeItem.Batteriemanagement,
                ArtDauerfreigabeCbNr = bdeItem.Dauerfreigabe == false ? null : DauerfreigabeModi.DauerfreigabeEmA, // Default Modus: Dauerfreigabe Ein / Aus durch EMA 
                KomponentenTyp = bdeItem.BmComponentType,
                AnzahlVerwendeteAktoren = 1,
            };

            // Stellt sicher, dass FreieSchrankwahlParameterA/B/C korrekt behandelt werden (insbesondere bei {VP,VA,VC=0,0,0})
            TuerkomponentenManager.FreieSchrankwahlParameterAnpassen(tuerkomponente);

            // The second version set is taken as control-unit data when a control unit is attached
            // and Softwareversion2 is present. Only this branch sets EmaKomponente. Bedr, Beds and
            // Bedrfs types otherwise always get the second version set, and they reuse the
            // component's own LANBENEX as the control unit's.
            if (bdeItem.AnbindungSteuereinheit && !string.IsNullOrEmpty(bdeItem.Softwareversion2))
            {
                tuerkomponente.MitAnbindungSteuereinheit = true;
                tuerkomponente.EmaKomponente = bdeItem.AnbindungEMA;
                tuerkomponente.FirmwareversionSteuereinheit = bdeItem.Softwareversion2;
                tuerkomponente.HardwareversionSteuereinheit = bdeItem.Hardwareversion2;
                tuerkomponente.BootloaderversionSteuereinheit = bdeItem.Bootloaderversion2;
            }
            else if (bdeItem.BmComponentType is ComponentType.Bedr or ComponentType.Beds or ComponentType.Bedrfs)
            {
                tuerkomponente.FirmwareversionSteuereinheit = bdeItem.Softwareversion2;
                tuerkomponente.HardwareversionSteuereinheit = bdeItem.Hardwareversion2;
                tuerkomponente.BootloaderversionSteuereinheit = bdeItem.Bootloaderversion2;
                tuerkomponente.MitAnbindungSteuereinheit = true;
                tuerkomponente.LanbeNexSteuereinheit = bdeItem.LANBENEX;
            }
            // Battery-managed components take their battery data from batteryTableEntries via
            // SetBatteriedatenAsync. All others get the battery type id looked up by the fixed key
            // string.
            if (bdeItem.Batteriemanagement)
            {
                await SetBatteriedatenAsync(batteryTableEntries, tuerkomponente, bdeItem);
            }
            else
            {
                tuerkomponente.BatterietypId = await _batteryManager.GetIdByBatterietypenStringAsync("@@BatterietypExtern");
            }

            // The Be61 check runs before the Bauform checks, so it takes precedence. AktorIds must
            // hold exactly one comma. For "12,34" the index is 2 and no second comma follows, so
            // side A gets actor 12 and CreateTuerkomponenteBe61 gives side B actor 34. Empty
            // input, "12" or "1,2,3" throws. The AnzahlAktoren checks of the last branch are not
            // applied to Be61.
            if (bdeItem.BmComponentType == ComponentType.Be61)
            {
                int index = string.IsNullOrEmpty(bdeItem.AktorIds) ? -1 : bdeItem.AktorIds.IndexOf(',');
                if (index < 0 || bdeItem.AktorIds!.IndexOf(',', index + 1) >= 0)
                {
                    throw new BdeNumberOfAktorenIncorrect();
                }

                tuerkomponente.AktorenList = new List<AktorDTO>(1)
                {
                    new()
                    {
                        // uint.Parse throws if the part before the comma is empty or not a
                        // non-negative integer that fits in uint.
                        Aktornummer = uint.Parse(bdeItem.AktorIds.AsSpan(0, index), NumberStyles.Integer)
                    }
                };
            }
            else if (bdeItem.Bauform == Bauformen.Aufbuchleser)
            {
                tuerkomponente.MaxOfflineTage = 30;
                // Entry is active when any imported component authorization refers to this
                // TuerkomponentenId. Without UploadDaten it is false.
                tuerkomponente.ZutrittAktiv = importDaten.UploadDaten?.BdeKomponentenberechtigungen.Exists(b => b.TuerkomponentenId == bdeItem.TuerkomponentenId) ?? false;
                if (bdeItem is not null 
                    && bdeItem.AnbindungPinTerminal 
                    && bdeItem.MitPinTerminal)
                {
                    // A touch terminal is created only when LANBENEX3 is positive and all three
                    // version strings are present and parse. If any condition fails, the reader
                    // silently gets no TouchTerminal.
                    if (bdeItem.LANBENEX3 > 0
                        && bdeItem.Bootloaderversion3 is { } bootVStr
                        && bdeItem.Hardwareversion3 is { } hardVStr
                        && bdeItem.Softwareversion3 is { } firmVStr
                        // Die Aussortierung in FeatureService sollte bereits verhindern dass ungültige Versionen in einem Auftrag mit aktiviertem AnbindungPinTerminal kommen.
                        && VersionTriplet.TryParse(firmVStr, out var firmV)
                        && VersionTriplet.TryParse(hardVStr, out var hardV)
                        && VersionTriplet.TryParse(bootVStr, out var bootV))
                    {
                        // The terminal starts from the default DTO mapped by AutoMapper, and then
                        // its identity and version fields are overwritten. The bootloader version
                        // is kept as the raw string, while hardware and firmware are split into
                        // their triplet parts.
                        tuerkomponente.TouchTerminal = _mapper.Map<TouchTerminal>(_onlineTuerkomponentenManager.GetDefaultTouchTerminalDTO());
                        // The cast is guarded by the check above that LANBENEX3 is greater than zero.
                        tuerkomponente.TouchTerminal.LanbeNex = (uint)bdeItem.LANBENEX3;
                        tuerkomponente.TouchTerminal.Bootloaderversion = bdeItem.Bootloaderversion3;
                        tuerkomponente.TouchTerminal.HardwareversionSystemId = hardV.Major;
                        tuerkomponente.TouchTerminal.HardwareversionTypId = hardV.Minor;
                        tuerkomponente.TouchTerminal.HardwareversionIteration = hardV.Patch;
                        tuerkomponente.TouchTerminal.FirmwareversionMajor = firmV.Major;
                        tuerkomponente.TouchTerminal.FirmwareversionMinor = firmV.Minor;
                        tuerkomponente.TouchTerminal.FirmwareversionPatch = firmV.Patch;
                    }
                }

                CreateAktorenForOnlineComponent(tuerkomponente);
            }
            else if (bdeItem.Bauform == Bauformen.Onlineleser)
            {
                // Online readers ignore several values imported above. Dauerfreigabe, presence
                // authorization and both signalling flags are forced on, with one actor and an
                // 8-unit door open time. KomponentenTyp is forced to Beonzk, but the EMA switch
                // below still tests bdeItem.BmComponentType.
                tuerkomponente.MitDauerfreigabe = true;
                tuerkomponente.ArtDauerfreigabeCbNr = DauerfreigabeModi.DauerfreigabeEmA;
                tuerkomponente.AnzahlAktoren = 1;
                tuerkomponente.AnzahlVerwendeteAktoren = 1;
                tuerkomponente.EreignisseBuchungBerechtigt = true;
                tuerkomponente.EreignisseBuchungUnberechtigt = true;
                tuerkomponente.EreignisseSystem = true;
                tuerkomponente.EreignisseUeberwachung = true;
                tuerkomponente.OnlineleserAusfuehrungCbNr = OnlineleserAusfuehrung.Standard;
                tuerkomponente.TuerOffenzeit = 8;
                tuerkomponente.Aktiv = true;
                tuerkomponente.MitPraesenzberechtigung = true;
                tuerkomponente.MitAkustischerSignalisierung = true;
                tuerkomponente.MitOptischerSignalisierung = true;
                tuerkomponente.KomponentenTyp = ComponentType.Beonzk;

                CreateAktorenForOnlineComponent(tuerkomponente);
            }
            else if (string.IsNullOrEmpty(bdeItem.AktorIds))
            {
                // Components without actor ids are still validated, with a count of zero.
                CheckAnzahlAktoren(bdeItem.Bauform, 0);
            }
            else
            {
                // Only too few ids are rejected. For example, with AnzahlAktoren 3, a count of 2
                // throws, while a count of 4 passes this check and goes on to CheckAnzahlAktoren.
                int actorIdsCount = CountActorIds(bdeItem);

                if (actorIdsCount < bdeItem.AnzahlAktoren)
                    throw new BdeNumberOfAktorenIncorrect();

                CheckAnzahlAktoren(bdeItem.Bauform, actorIdsCount);

                // The list is pre-sized to the counted ids. Each id that ExtractAktorIds yields
                // becomes one AktorDTO.
                List<AktorDTO> actors = new(actorIdsCount);
                actors.AddRange(
                    ExtractAktorIds(bdeItem)
                        .Select(aktorId => new AktorDTO { Aktornummer = aktorId }));

                tuerkomponente.AktorenList = actors;
            }

            // The three Beofte variants get fixed EMA defaults: static switching with 5000 ms
            // switch time, 3000 ms presence time and 500 ms pulse length, and low levels for
            // alarm, armed and ready-to-arm.
            switch (bdeItem.BmComponentType)
            {
                case ComponentType.Beofte:
                case ComponentType.Beoftesd:
                case ComponentType.Beoftesr:
                    tuerkomponente.EmaUmschaltmodusCbNr = EmaUmschaltmodus.Statisch;
                    tuerkomponente.EmaUmschaltzeitMs = 5000u;
                    tuerkomponente.EmaUmschaltungPraesenzzeitMs = 3000u;
                    tuerkomponente.EmaPegelBeiAlarmCbNr = EmaPegelAlarm.Low;
                    tuerkomponente.EmaPegelWennScharfgeschaltetCbNr = EmaPegelScharfgeschaltet.Low;
                    tuerkomponente.EmaPegelWennScharfschaltbereitCbNr = EmaPegelScharfschaltbereit.Low;
                    tuerkomponente.EmaPulslaengeMs = 500u;
                    break;
            }
            return tuerkomponente;
        }

        /// <summary>
        /// Builds side B of a two-knob Be61 from the side-A component already returned by
        /// CreateTuerkomponenteAsync, and also mutates side A to record its installation side and
        /// the other knob's LANBENEX.
        /// </summary>
        private Tuerkomponente CreateTuerkomponenteBe61(
            BdeTuerkomponente bdeItem,
            Tuerkomponente tuerkomponenteSeiteA)
        {
            // Side B is produced by CopyDbEntity from side A. Only the fields set below are made
            // specific to side B, taken from the record's second ids and its second version set.
            Tuerkomponente tuerkomponenteSeiteB = tuerkomponenteSeiteA.CopyDbEntity();

            // SeiteA-Attribute
            tuerkomponenteSeiteA.InstallationSide = "A";
            tuerkomponenteSeiteA.LanbeNexOtherKnob = bdeItem.LANBENEX2;

            // SeiteB-Attribute
            tuerkomponenteSeiteB.KomponentenId = bdeItem.TuerkomponentenId2;
            tuerkomponenteSeiteB.Zusatzkennung = StringHelper.PadLeftIfNotNullOrEmpty(bdeItem.Zusatzkennung2, 7, '0');
            tuerkomponenteSeiteB.InstallationSide = "B";
            // Each side points at the other knob: A holds LANBENEX2, B holds LANBENEX, and B's own LanbeNex
            // becomes LANBENEX2.
            tuerkomponenteSeiteB.LanbeNexOtherKnob = bdeItem.LANBENEX;
            tuerkomponenteSeiteB.Hardwareversion = bdeItem.Hardwareversion2;
            tuerkomponenteSeiteB.Firmwareversion = bdeItem.Softwareversion2;
            tuerkomponenteSeiteB.Bootloaderversion = bdeItem.Bootloaderversion2;
            tuerkomponenteSeiteB.LanbeNex = bdeItem.LANBENEX2;

            // The same single-comma rule as for side A is enforced again, so a record that reached
            // this point with bad AktorIds still throws here.
            int index = string.IsNullOrEmpty(bdeItem.AktorIds) ? -1 : bdeItem.AktorIds.IndexOf(',');
            if (index < 0 || bdeItem.AktorIds!.IndexOf(',', index + 1) >= 0)
            {
                throw new BdeNumberOfAktorenIncorrect();
            }

            tuerkomponenteSeiteB.AktorenList = new List<AktorDTO>(1)
                {
                    new()
                    {
                        // Side B takes the number after the comma, for example 34 from "12,34".
                        // Trailing text that is not numeric makes uint.Parse throw.
                        Aktornummer = uint.Parse(bdeItem.AktorIds.AsSpan(index + 1), NumberStyles.Integer)
                    }
                };
            return tuerkomponenteSeiteB;
        }

        /// <summary>
        /// Descriptions that are null, empty or whitespace-only are passed as null before joining.
        /// If ConcatWithSeparator returns null, the name becomes an empty string.
        /// </summary>
        private string GenerateBdeTuername(string trennzeichenTuernamen, BdeTuerkomponente bdeItem)
        {
            string? Beschreibung1 = string.IsNullOrWhiteSpace(bdeItem.Beschreibung1) ? null : bdeItem.Beschreibung1;
            string? Beschreibung2 = string.IsNullOrWhiteSpace(bdeItem.Beschreibung2) ? null : bdeItem.Beschreibung2;
            return StringHelper.ConcatWithSeparator(trennzeichenTuernamen, Beschreibung1, Beschreibung2) ?? string.Empty;
        }

        /// <summary>
        /// Doors are matched by exact name, first among the doors created in this import and then
        /// in the database. The database query filters only on Tuername.
        /// </summary>
        private async Task<Tuer> GetOrCreateTuerAsync(
            BdeImportDaten importDaten,
            BdeTuerkomponente bdeItem,
            int index,
            List<Tuer> neueTueren)
        {
            if (importDaten.UploadDaten == null)
            {
                throw new BdeSchliessplanIsEmpty();
            }
            string bdeTuername = GenerateBdeTuername(importDaten.TrennzeichenTuernamen, bdeItem);
            // A door found in the database is returned without being added to neueTueren, so later
            // records with the same name query the database again.
            Tuer? tuer = neueTueren.FirstOrDefault(nt => nt.Tuername == bdeTuername) ??
                await _tuerenManager.EntityQueryBase.FirstOrDefaultAsync(dt => dt.Tuername == bdeTuername);

            if (tuer == null)
            {
                tuer = new Tuer
                {
                    Tuernummer = importDaten.UploadDaten.TuernummerStartIndex + index,
                    StandortId = importDaten.StandortId,
                    Tuername = bdeTuername
                };
                // Appending here lets later records with the same generated name reuse this door
                // instead of creating a duplicate.
                neueTueren.Add(tuer);
            }
            return tuer;
        }
    }
}
