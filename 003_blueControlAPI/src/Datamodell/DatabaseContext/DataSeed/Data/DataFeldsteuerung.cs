/*
 * Builds the seed rows for the field-control table: for each listed object type, every value of
 * its DTO's FeldId enum becomes one Feldsteuerung row. GetDataFeldsteuerung joins the per-object
 * sequences from Rows, and Rows turns each enum value into an entity through CreateFS. CreateFS
 * copies the visibility and edition flags onto the entity and derives its primary key from the
 * object id and the field id. The caller passes one timestamp, which becomes the creation and the
 * modification time of every row, so all rows of one seeding run carry the same time.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data
{
    public static partial class DataFeldsteuerung
    {
        /// <summary>
        /// One row per field-control object and each field its DTO declares (FeldId), with the
        /// defaults of the Feldsteuerung entity: in no view, no edition, not mandatory. The field's
        /// name is its FeldId name. EventDTO and WertemengeDTO declare fields of several objects
        /// and have no rows here.
        /// </summary>
        public static List<Feldsteuerung> GetDataFeldsteuerung(DateTime now) =>
        [
            .. Rows<PersonDTO.FeldId>(FeldsteuerungObjektId.Person, now),
            .. Rows<TuerDTO.FeldId>(FeldsteuerungObjektId.Tuer, now),
            .. Rows<SchliessmediumDTO.FeldId>(FeldsteuerungObjektId.Schliessmedium, now),
            .. Rows<TuerkomponenteDTO.FeldId>(FeldsteuerungObjektId.Tuerkomponente, now),
            .. Rows<SchliessmediumwechselHistorieDTO.FeldId>(FeldsteuerungObjektId.SchliessmediumwechselHistorie, now),
            .. Rows<TuerkomponentewechselHistorieDTO.FeldId>(FeldsteuerungObjektId.TuerkomponentewechselHistorie, now),
            .. Rows<BenutzergruppeDTO.FeldId>(FeldsteuerungObjektId.Benutzergruppe, now),
            .. Rows<BenutzerDTO.FeldId>(FeldsteuerungObjektId.Benutzer, now),
            .. Rows<ZeitprofilHeaderDTO.FeldId>(FeldsteuerungObjektId.ZeitprofilHeader, now),
            .. Rows<FeiertagAllgemeinDTO.FeldId>(FeldsteuerungObjektId.FeiertagAllgemein, now),
            .. Rows<FeiertagRegionalDTO.FeldId>(FeldsteuerungObjektId.FeiertagRegional, now),
            .. Rows<SondertagDTO.FeldId>(FeldsteuerungObjektId.Sondertag, now),
            .. Rows<LandDTO.FeldId>(FeldsteuerungObjektId.Land, now),
            .. Rows<RegionDTO.FeldId>(FeldsteuerungObjektId.Region, now),
            .. Rows<StandortDTO.FeldId>(FeldsteuerungObjektId.Standort, now),
            .. Rows<FirmaDTO.FeldId>(FeldsteuerungObjektId.Firma, now),
            .. Rows<DfgKalenderDTO.FeldId>(FeldsteuerungObjektId.DfgKalender, now),
            .. Rows<SystemprotokollDTO.FeldId>(FeldsteuerungObjektId.SystemProtokoll, now),
            .. Rows<SatzAenderungsprotokollDTO.FeldId>(FeldsteuerungObjektId.SatzAenderungsProtokoll, now),
            .. Rows<FeldAenderungsprotokollDTO.FeldId>(FeldsteuerungObjektId.FeldAenderungsProtokoll, now),
            .. Rows<AnwesenheitDTO.FeldId>(FeldsteuerungObjektId.Anwesenheit, now),
            .. Rows<ProgrammiergeraetDTO.FeldId>(FeldsteuerungObjektId.Programmiergeraet, now),
            .. Rows<ProgrammierkarteDTO.FeldId>(FeldsteuerungObjektId.Programmierkarte, now),
            .. Rows<ProgrammierkartewechselHistorieDTO.FeldId>(FeldsteuerungObjektId.ProgrammierkartewechselHistorie, now),
            .. Rows<ProgrammierAdapterDTO.FeldId>(FeldsteuerungObjektId.ProgrammierAdapter, now),
            .. Rows<KommunikationsgeraetDTO.FeldId>(FeldsteuerungObjektId.Kommunikationsgeraet, now),
            .. Rows<KommunikationsgruppeDTO.FeldId>(FeldsteuerungObjektId.Kommunikationsgruppe, now),
            .. Rows<ZkzDTO.FeldId>(FeldsteuerungObjektId.Zkz, now),
            .. Rows<ZkzTuerkomponentenZuordnungDTO.FeldId>(FeldsteuerungObjektId.ZkzTuerkomponentenZuordnung, now),
        ];

        /// <summary>
        /// Enum.GetValues supplies the field ids, and ToString supplies the member name used as the
        /// label. The argument-less FSVisibility and FSEditionAvailability leave every flag false,
        /// and the data type is the default value of Datentypen. NichtUebersetzen is passed as
        /// false here, overriding the CreateFS default of true.
        /// </summary>
        private static IEnumerable<Feldsteuerung> Rows<TFeldId>(FeldsteuerungObjektId objektId, DateTime now) where TFeldId : struct, Enum
            => Enum.GetValues<TFeldId>().Select(feldId => CreateFS(objektId, feldId, feldId.ToString(), default, new FSVisibility(), new FSEditionAvailability(), now, nichtUebersetzen: false));

        private static FSEditionAvailability AllEditions() => new FSEditionAvailability(Basic: true, Advanced: true, Ultimate: true);
        private static FSEditionAvailability AdvancedPlus() => new FSEditionAvailability(Basic: false, Advanced: true, Ultimate: true);
        private static FSEditionAvailability UltimateOnly() => new FSEditionAvailability(Basic: false, Advanced: false, Ultimate: true);

        /// <summary>
        /// Maps one field to a Feldsteuerung entity. The IConvertible constraint is what allows
        /// ToInt64, which widens the enum value to long both for FeldId and for the key formula.
        /// Both audit user ids are set to 1, and both audit timestamps are set to createdDate.
        /// </summary>
        private static Feldsteuerung CreateFS<TFeldId>(FeldsteuerungObjektId objektId, TFeldId feldId,
            string bezeichnung, Datentypen datentyp, FSVisibility visibility, FSEditionAvailability editionAvailability,
            DateTime createdDate, bool reserve = false, bool nichtUebersetzen = true,
            OrgeinheitsTyp? orgeinheitTyp = null) where TFeldId : struct, IConvertible
            => new Feldsteuerung
            {
                // The Id switch arms are tried from top to bottom, so the object-specific formulas
                // win over the two general ranges at the end. Person with field 0 gives Id 1.
                // DfgKalender fields 0, 1, 2, 3 and 4 give 114100, 114101, 114104, 114103 and
                // 114105. Kommunikationsgruppe fields 0 to 3 give 210420 to 210423, field 6 gives
                // 210424, and fields 4, 5 and 7 give 210425, 210426 and 210428. Otherwise, an
                // object id below 200 gives 100000 + objektId·100 + field, so object 3 with field
                // 7 gives 100307. A larger object id gives objektId·1000 + field, so object 250
                // with field 3 gives 250003.
                ObjektId = objektId,
                FeldId = feldId.ToInt64(null),
                FeldBezeichnung = bezeichnung,
                Datentyp = datentyp,
                Liste = visibility.Liste,
                Wizard = visibility.Wizard,
                Details = visibility.Details,
                Pflicht = visibility.Pflicht,
                Standard = visibility.Standard,
                OrgeinheitTyp = orgeinheitTyp,
                Basic = editionAvailability.Basic,
                Advanced = editionAvailability.Advanced,
                Ultimate = editionAvailability.Ultimate,
                Reserve = reserve,
                NichtUebersetzen = nichtUebersetzen,
                ErstelltBenutzerId = 1,
                Erstellt = createdDate,
                GeaendertBenutzerId = 1,
                Geaendert = createdDate,
                Id = objektId switch
                {
                    FeldsteuerungObjektId.Person => feldId.ToInt64(null) + 1,
                    FeldsteuerungObjektId.TuerkomponentewechselHistorie => 100500 + feldId.ToInt64(null),
                    FeldsteuerungObjektId.Aktor => 104000 + feldId.ToInt64(null),
                    FeldsteuerungObjektId.DfgKalender => 114100 + feldId.ToInt64(null) + (feldId.ToInt64(null) < 4 ? (feldId.ToInt64(null) == 2 ? 2 : 0) : 1),
                    FeldsteuerungObjektId.DfgWochentag => 114000 + feldId.ToInt64(null),
                    FeldsteuerungObjektId.Programmiergeraet => ((long)objektId) * 1000 + feldId.ToInt64(null) + 1,
                    FeldsteuerungObjektId.Kommunikationsgruppe => feldId.ToInt64(null) switch
                    {
                        < 4 => 210420 + feldId.ToInt64(null),
                        6 => 210420 + 4,
                        _ => 210420 + feldId.ToInt64(null) + 1
                    },
                    _ when (long)objektId < 200 => 100000 + ((long)objektId) * 100 + feldId.ToInt64(null),
                    _ => ((long)objektId) * 1000 + feldId.ToInt64(null)
                }
            };

        /// <summary>
        /// Positional record whose parameters all default to false, so callers name only the flags
        /// they want set. CreateFS copies each flag to the entity property of the same name.
        /// </summary>
        private record FSVisibility(
            bool Liste = false,
            bool Wizard = false,
            bool Details = false,
            bool Standard = false,
            bool Pflicht = false);

        /// <summary>
        /// Uses the same pattern for the three product editions. An instance built without
        /// arguments makes the field available in none of them.
        /// </summary>
        private record FSEditionAvailability(bool Basic = false, bool Advanced = false, bool Ultimate = false);
    }
}
