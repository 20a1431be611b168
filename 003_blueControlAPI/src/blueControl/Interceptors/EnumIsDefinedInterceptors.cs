#pragma warning disable 1591

namespace blueControl.Interceptors
{
    /// <summary>
    /// Contains compiler-generated interceptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.EnumInterceptor.InterceptorGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class EnumIsDefinedInterceptors
    {
        /// <summary>
        /// Returns true only when value equals one of the four DoorComponentHandlingOnDelete
        /// members listed below, and false otherwise. The MethodImpl attribute asks the JIT to
        /// inline the method into its callers. The method reads nothing but its argument and
        /// changes nothing, so inlining can change speed but never the result. The parameter is an
        /// enum, which is a value type, so a null argument cannot reach it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.TuerDTO.DoorComponentHandlingOnDelete value)
        {
            // The switch tests value for equality with each case constant. C# rejects two case
            // labels with the same constant value, so these four members must have distinct
            // underlying values. A later enum member that reuses one of their values could not be
            // added here without a compile error.
            switch (value)
            {
                // All four labels share one block, so a match on any of them reaches the same
                // return true. The order of the labels never changes the result, and a new
                // accepted member can go anywhere in the group.
                case blueControlAPI.Datamodell.DTO.TuerDTO.DoorComponentHandlingOnDelete.RemoveWithoutNotification:
                case blueControlAPI.Datamodell.DTO.TuerDTO.DoorComponentHandlingOnDelete.RemoveLengthy:
                case blueControlAPI.Datamodell.DTO.TuerDTO.DoorComponentHandlingOnDelete.RemoveOrReplaceWithVnComponent:
                case blueControlAPI.Datamodell.DTO.TuerDTO.DoorComponentHandlingOnDelete.RemoveOrReplaceWithOfflineComponent:
                {
                    return true;
                }
                // Every value that equals none of the labels lands here. That includes an
                // arbitrary integer cast to DoorComponentHandlingOnDelete, and also a member
                // declared in the enum but never added to this switch. Such a value keeps
                // reporting false until a case label is written for it.
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true when value equals one of the 33 BatterietypDTO.ComponentType members
        /// listed, and false otherwise. The overload binds only when the argument's static type is
        /// exactly this enum. A value of another enum with similar member names reaches it only
        /// through an explicit cast, and is then compared by its underlying number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType value)
        {
            // The switch works as an exact allow-list. A ComponentType member declared in the enum
            // but left out of these labels is rejected, the same as an undeclared integer, so
            // every new member has to be listed here before this method accepts it.
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be00:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be01:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be02:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be04:
                // Be04 and Be04Mk are two separate labels, and C# requires them to have different
                // constant values. Each must stay listed for its own value to pass, and removing
                // one of them does not affect the other.
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be04Mk:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be05:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be11:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be12:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be14:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be14Mk:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be15:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be21:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be22:
                // Be2115 is its own label, separate from Be21 above and Be15. No prefix or partial
                // matching takes place, so each listed name is accepted only through its own exact
                // constant.
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be2115:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be61:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be62:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be65:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be85:
                // The Beoft… names that follow differ only in their endings, and each is a
                // distinct label with a distinct value. A value equal to none of them, even one
                // numerically between two of them, falls through to default.
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beofti:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beofte:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beoftisd:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beoftesd:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beoftisr:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beoftesr:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Bedm:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Bedr:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beds:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Bedrfs:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be80M41:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Be80M42:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Betati:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Betate:
                case blueControlAPI.Datamodell.DTO.BatterietypDTO.ComponentType.Beonzk:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true when value equals one of the 193 BerechtigungsobjektId members listed, and
        /// false otherwise. The test is plain equality, so a value made by combining members
        /// bitwise, or any integer cast to the type that matches no label, returns false. It is not
        /// true just because each part of the combination is a listed member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId value)
        {
            // Label order inside this long list has no effect on the result. A new
            // BerechtigungsobjektId member may be inserted at any position, but it has to be
            // inserted somewhere, or this method returns false for it.
            switch (value)
            {
                // Broad names such as Dashboard, Schliessmedien, Einstellungen, Protokolle,
                // Buchungen, Meldungen, System, Datenmanagement and Anlagenverwaltung appear as
                // labels in their own right, next to their more specific members. Each one is
                // accepted only through its own label. Accepting a broad name does not accept the
                // specific names grouped near it, and the reverse is also true.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Dashboard:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.DashboardBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AlarmmeldungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AlarmmeldungenQuittieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenFreigeben:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemStatusAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EigeneStammdatenAendern:
                // Berechtigungsmatrix and its longer variants below are each separate constants.
                // Since C# forbids duplicate case constants, the shown list also proves that none
                // of these 193 members share an underlying value with another listed member.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Berechtigungsmatrix:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixMandantenansichtWechseln:
                // The Schliessmedien block lists one label per member, from SchliessmedienAnzeigen
                // down to SchliessmedienExportieren. Removing one label here makes exactly that
                // member report false and leaves the rest of the block unchanged.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Schliessmedien:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienIdentifizieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienKopieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienDefektMarkieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienPersonZuordnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienDepotZuordnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienSperren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienSynchronisieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienBuchungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienSperrenDirekt:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienConvertToVn:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienRemoveBerechtigungen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchliessmedienExportieren:
                // The Generalschliessmedien labels are separate members from the Schliessmedien
                // labels above, even where the endings match, such as Sperren or ConvertToVn. Each
                // needs its own entry to be accepted.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienIdentifizieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienDefektMarkieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienPersonZuordnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienDepotZuordnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienSperren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienSynchronisieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeneralschliessmedienConvertToVn:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenExportieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenImportieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenBuchungenAnzeigen:
                // Tuerkomponenten and Tuerkomponente both appear as name prefixes in this block,
                // for example TuerkomponentenLoeschen and TuerkomponenteDefektMarkieren. Both
                // spellings are matched exactly as written, and each label accepts only its own
                // constant.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenExportieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenBuchungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenKopieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteDefektMarkieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteTuerZuordnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteDepotZuordnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteSynchronisieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteUpdaten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteOeffnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteAusAnlageLoesen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenTransaktionenAbschliessen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenExportieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenImportieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenBuchungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GebaeudestrukturAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GebaeudestrukturBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GebaeudestrukturHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GebaeudestrukturLoeschen:
                // Einstellungen is listed alone before its specific members. The labels that
                // follow are grouped in blocks of Anzeigen, Bearbeiten, Hinzufuegen and Loeschen,
                // but the method never derives one from another. Each block entry is matched on
                // its own.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Einstellungen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenZeitprofileLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFeiertageLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenStandorteAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenStandorteBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenStandorteHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenStandorteLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenDfgSperrKalenderAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenDfgSperrKalenderBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenDfgSperrKalenderHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenDfgSperrKalenderLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmwareupdates:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenHotelverwaltungAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenHotelverwaltungBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenVirtuellesNetzLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenKommunikationsgruppenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenKommunikationsgruppenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenKommunikationsgruppenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenKommunikationsgruppenLoeschen:
                // The labels from here to the end of the list follow the same rule as above. Only
                // exact equality with one of these constants, or with an earlier label in the
                // list, produces true.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Auswertungen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Protokolle:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemprotokolleAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungsprotokolleAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Buchungen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokollePersonenBuchungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleTuerBuchungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProtokolleBuchungenAnwesenheitenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.HotelverwaltungAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.HotelverwaltungCheckInCheckOut:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.HotelverwaltungErsatzkarteErstellen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AdminDashboard:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.System:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EMailServerAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EMailServerBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.DatenfelderAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.DatenfelderBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Importfunktionen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.UebergabeprotokollBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LizenzenZusatzmodule:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.GeraeteBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BatteriemanagementAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BatteriemanagementBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemEinstellungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemEinstellungenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerBenutzergruppen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzerBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzergruppenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BenutzergruppenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PasswortsicherheitAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PasswortsicherheitBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MandantenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MandantenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MandantenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MandantenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Meldungen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemmeldungenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SystemmeldungenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MeldungsweiterleitungAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MeldungsweiterleitungBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.NotizenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.NotizenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Datenmanagement:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.DatenschutzAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.DatenschutzBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenDatensicherungAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenDatensicherungBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ServiceAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ServiceBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.SchnittstellenManagerAnzeigen:
                // The LdapVerbindung and EntraIdVerbindung groups each list Anzeigen, Bearbeiten,
                // ImportStarten, Hinzufuegen and Loeschen separately. Adding a sixth action to one
                // group does not extend the other.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LdapVerbindungAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LdapVerbindungBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LdapImportStarten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LdapVerbindungHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.LdapVerbindungLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MiddlewareZugangAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MiddlewareZugangBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MiddlewareZugangHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MiddlewareZugangLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdImportStarten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EntraIdVerbindungLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Anlagenverwaltung:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenverwaltungAnzeigen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenverwaltungBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenverwaltungHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenverwaltungLoeschen:
                {
                    return true;
                }
                // Reached by every BerechtigungsobjektId value that matched none of the 193 labels
                // above, and it reports false for it.
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true when value equals one of the 30
        /// BerechtigungsobjektIdsWithProgrammiergeraeteNutzung members listed. Its member names
        /// repeat names from the BerechtigungsobjektId overload above, but the two are separate
        /// enum types, and this switch compares only against its own type's constants. A name
        /// appearing in both lists says nothing about whether the two underlying values agree. A
        /// BerechtigungsobjektId argument does not bind to this overload without a cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung value)
        {
            // The accepted names here are a subset of the names in the larger list. For example,
            // PersonenAnzeigen is accepted by the BerechtigungsobjektId overload but is not among
            // the labels of this switch. Membership in one list never implies membership in the
            // other.
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.AenderungenFreigeben:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.SchliessmedienHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.SchliessmedienIdentifizieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.SchliessmedienKopieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.SchliessmedienDefektMarkieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.SchliessmedienSynchronisieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.SchliessmedienConvertToVn:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.SchliessmedienRemoveBerechtigungen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.GeneralschliessmedienHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.GeneralschliessmedienIdentifizieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.GeneralschliessmedienDefektMarkieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.GeneralschliessmedienSynchronisieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.GeneralschliessmedienConvertToVn:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponentenHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponentenLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponentenKopieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponenteDefektMarkieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponenteTuerZuordnen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponenteSynchronisieren:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponenteUpdaten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.TuerkomponenteAusAnlageLoesen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.EinstellungenZeitprofileHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.EinstellungenZeitprofileLoeschen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.EinstellungenFeiertageBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.EinstellungenFeiertageHinzufuegen:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.EinstellungenFeiertageLoeschen:
                // BenutzerBearbeiten, BenutzergruppenBearbeiten and the two Programmierkarten
                // entries are the only labels in this switch outside the Schliessmedien,
                // Generalschliessmedien, Tuerkomponente and Einstellungen groups.
                // AenderungenFreigeben is the exception and heads the list.
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.BenutzerBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.BenutzergruppenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.ProgrammierkartenBearbeiten:
                case blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektIdsWithProgrammiergeraeteNutzung.ProgrammierkartenHinzufuegen:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true only for KeineBerechtigung or ZuordnungAktorZuGruppenschliessung of
        /// BerechtigungsArtAktorZuBerechtigungsgruppenbaustein, and false for any other value of
        /// that type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.ZuordnungAktorZuGruppenschliessung:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Uses the same two member names as the overload above, but takes
        /// BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe. The compiler chooses
        /// among these three look-alike overloads by the argument's static enum type. Changing the
        /// labels of one of them has no effect on the other two.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The third overload with the pair KeineBerechtigung and
        /// ZuordnungAktorZuGruppenschliessung, here for BerechtigungsArtAktorZuBerechtigungsgruppe.
        /// A value of that type that equals neither constant, such as an integer cast into it,
        /// returns false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the five listed BerechtigungsArtGruppenschliessung members,
        /// KeineBerechtigung among them. A value equal to KeineBerechtigung therefore counts as
        /// defined. A caller that must reject it has to test for it separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.BerechtigungsArtGruppenschliessung value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtGruppenschliessung.KeineBerechtigung:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtGruppenschliessung.Gruppenberechtigung:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtGruppenschliessung.GruppenberechtigungNode:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtGruppenschliessung.EmaGruppenberechtigung:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtGruppenschliessung.Negativschliessung:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the 34 BerechtigungsArtEinzelschliessung members listed, and false
        /// otherwise. The members come in numbered series such as Zp1 to Zp3 and variants marked
        /// OffLine, OnLine, Vn and Ghs. Each member is a separate label, so extending a series with
        /// another number needs a new label here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOnLine:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.BerechtigungGhs:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.Gesperrt:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GesperrtGhs:
                // GruppenberechtigungOffLineZp1 through Zp3 are three distinct constants. The
                // switch compares exactly, so no value between or beyond them counts as part of
                // the series.
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOffLine:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp2:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp3:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungVn:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungVn:
                // The VnAnOfflineTk members include ZpVariabel, Zp1 to Zp3 and Versioniert, five
                // labels in all. Each is matched only through its own constant.
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine:
                {
                    return true;
                }
                // Any BerechtigungsArtEinzelschliessung value outside the 34 labels,
                // KeineBerechtigung excepted since it is listed, reports false here.
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the six BerechtigungsStatus members listed, and false otherwise.
        /// RanderkennungAn and RanderkennungAus form a pair, as do ErinnerungszeitraumAn and
        /// ErinnerungszeitraumAus. Each half of a pair is a separate constant and must stay listed
        /// to be accepted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.BerechtigungsStatus value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsStatus.Hinzugefuegt:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsStatus.Geloescht:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsStatus.RanderkennungAn:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsStatus.RanderkennungAus:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsStatus.ErinnerungszeitraumAn:
                case blueControlAPI.Helper.GlobalEnums.BerechtigungsStatus.ErinnerungszeitraumAus:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true only for SortType.ASC or SortType.DESC. Any other value returns false, and
        /// that includes default(SortType) unless its value equals one of those two members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.SortType value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.SortType.ASC:
                case blueControlAPI.Helper.SortType.DESC:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the ten HardwareOfflineTyp members listed, and false otherwise.
        /// OfflineLeser and OfflineLeserSr are separate labels with different constants, so each is
        /// accepted through its own label only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.EKern01:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.EKern21:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.EtbIm:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.OfflineLeser:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.BE6x:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.BE80:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.EtbIr:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.Steuereinheit:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.EtbMotoreinheit:
                case blueControlAPI.Helper.GlobalEnums.HardwareOfflineTyp.OfflineLeserSr:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the six HardwareProgrammiergeraetTyp members listed. Aufbuchleser here
        /// is a member of this enum only, and it is unrelated at the type level to the
        /// TransaktionsTransport.Aufbuchleser label further down.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.HardwareProgrammiergeraetTyp value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.HardwareProgrammiergeraetTyp.OfflineSchreiber:
                case blueControlAPI.Helper.GlobalEnums.HardwareProgrammiergeraetTyp.Aufbuchleser:
                case blueControlAPI.Helper.GlobalEnums.HardwareProgrammiergeraetTyp.Personalausweisleser:
                case blueControlAPI.Helper.GlobalEnums.HardwareProgrammiergeraetTyp.Tischleser:
                case blueControlAPI.Helper.GlobalEnums.HardwareProgrammiergeraetTyp.MobilerBle:
                case blueControlAPI.Helper.GlobalEnums.HardwareProgrammiergeraetTyp.MifareSchreiberUsb:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// HardwareIdentmediumTyp has a single accepted member, so the usual switch becomes one
        /// equality test. BEA returns true and every other value returns false. That includes
        /// default(HardwareIdentmediumTyp) unless BEA shares its value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.HardwareIdentmediumTyp value)
        {
            // Accepting a second HardwareIdentmediumTyp member means turning this comparison into
            // an or-condition or a switch. Leaving it as is makes any new member report false.
            return value == blueControlAPI.Helper.GlobalEnums.HardwareIdentmediumTyp.BEA;
        }

        /// <summary>
        /// Returns true for the five Basislizenzen members listed, and false otherwise. Unknown is
        /// among the accepted labels, so a value equal to Basislizenzen.Unknown counts as defined
        /// here. Code that must treat Unknown as invalid needs its own separate test.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.LizenzDTO.Basislizenzen value)
        {
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Basislizenzen.Free:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Basislizenzen.Standard:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Basislizenzen.Plus:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Basislizenzen.Advanced:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Basislizenzen.Unknown:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the eight Modulnummern members listed, Basislizenz first. Any other
        /// value returns false, including an integer cast to the type that lies between two listed
        /// constants.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern value)
        {
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.Basislizenz:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.Mandantensteuerung:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.Hotelverwaltung:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.Datenschutz:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.SoftwareMaintenanceAgreement:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.BlueConnect:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.DigitaleIdentmedien:
                case blueControlAPI.Datamodell.DTO.LizenzDTO.Modulnummern.Anlagenverwaltung:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Decides in two stages. First it returns true if value equals one of seven named
        /// FeldsteuerungObjektId members. Otherwise it returns true only if the numeric value falls
        /// in one of the listed ranges or single values. A named match is accepted wherever its
        /// number lies, so the seven named members need no range entry below.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId value)
        {
            // This switch has no default and only ever returns true. A value that is none of the
            // seven named members leaves it without returning and goes on to the numeric switch,
            // which decides the result.
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Mandant:
                case blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Notiz:
                case blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Kommunikationsgeraet:
                case blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.MiddlewareZugang:
                case blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Kommunikationsgruppe:
                case blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Firmwareupdate:
                case blueControlAPI.Datamodell.DTO.FeldsteuerungDTO.FeldsteuerungObjektId.BenutzerEinstellungen:
                {
                    return true;
                }
            }

            // Casting to long lets the patterns below be plain integer constants and ranges, and
            // the comparisons run on that converted number rather than on enum members.
            switch ((long)value)
            {
                // Each pattern of the form ">= a and <= b" includes both ends. For example, 1, 3
                // and 5 match this first range. Values 6 through 19 match nothing until the next
                // range starts at 20, so they return false unless they equal one of the seven
                // named members.
                case >= 1 and <= 5:
                case >= 20 and <= 23:
                // 25 and 30 are exact matches. A value of 24, 26 to 29 or 31 is rejected at this
                // stage, while 30 and 32 through 35 pass.
                case 25:
                case 30:
                case >= 32 and <= 35:
                case >= 40 and <= 44:
                case >= 80 and <= 82:
                case >= 100 and <= 102:
                // The range 100 to 102 and the range 104 to 107 leave out 103. So 103 returns
                // false unless it equals one of the named members checked first.
                case >= 104 and <= 107:
                // The widest range runs from 110 to 128 inclusive, nineteen values. The next range
                // starts at 130, which leaves 129 rejected.
                case >= 110 and <= 128:
                case >= 130 and <= 137:
                case 140:
                case >= 150 and <= 162:
                // 170 and 171 are written as two single-value labels. The result is the same as a
                // range from 170 to 171, and either form can be kept.
                case 170:
                case 171:
                case 180:
                case >= 200 and <= 203:
                case >= 220 and <= 222:
                case >= 250 and <= 253:
                case >= 300 and <= 308:
                case 310:
                case 320:
                case 321:
                // 450 and 451 are the highest values accepted. Any value above 451, and any zero
                // or negative value since no range starts below 1, goes to default and returns
                // false unless the first switch matched it by name.
                case >= 400 and <= 405:
                case 450:
                case 451:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Accepts SchliessmediumDTO.Bauformen values by number rather than by name. Every value
        /// whose conversion to byte is 14 or less returns true. For example, 0 and 14 return true
        /// and 15 returns false. This type shares its simple name with TuerkomponenteDTO.Bauformen
        /// further down, but the overloads differ: that one checks named members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.SchliessmediumDTO.Bauformen value)
        {
            // byte has no negative values, so only an upper bound is needed. A member added with a
            // value above 14 needs this bound raised, or it reports false. Any value from 0 to 14
            // reports true, whether or not the enum declares a member with that value.
            return (byte)value <= 14;
        }

        /// <summary>
        /// Returns true for the 35 TransaktionsTyp members listed, Default among them, and false
        /// otherwise. Down…, Zkz…, TouchTerminal… and Vn entries are listed individually, so a new
        /// transaction kind has to be added here by name before this method accepts it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.TransaktionsTyp value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.Default:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownSchliessmedium:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownKomponente:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownBerechtigung:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownBerechtigungKomplett:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownBerechtigungIdentmedium:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownZeitprofil:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownFeiertagSondertag:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownFeiertagRegion:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownUmschalttag:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownZkz:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownAufbuchkalender:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownTapParameter:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownTapConfig:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownTapDeviceData:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownTapLockerNames:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownDfgKalender:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownBsBefehl:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownSchliessmediumKomplett:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ReadKomponenteVn:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.InitKomponenteVn:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.FirmwareupdateVn:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ZkzReadInfo:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ZkzBackupConfig:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownZkzEventKonfig:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownZkzTuerkomponenteParameter:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ZkzDeActivateServiceMode:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ZkzEnsureComponentIsOnSystem:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.ZkzReplaceMainModule:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownZkzParameter:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.TouchTerminalAttach:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.TouchTerminalRemove:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownTouchTerminalConfig:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.DownViralVirtualNetworkCommands:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTyp.WriteActorConfig:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true if value equals one of eight named TransaktionsStatus members or, failing
        /// that, if its integer value falls in one of four ranges. Like the FeldsteuerungObjektId
        /// overload, the first switch only returns true and hands every other value to the second.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.TransaktionsStatus value)
        {
            // No default here, so a value that matches none of the eight names goes on to the
            // integer ranges below instead of returning false at once.
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.FreigegebenPgoderTm:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.BeaFehler:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.FreigegebenFernberechtigungssystem:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.FernberechtigungssystemFehler:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.FreigegebenLokaleBefehle:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.LokaleBefehleFehler:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.Abgeschlossen:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsStatus.Abgeschlossenfehlerhaft:
                {
                    return true;
                }
            }

            // Casting to int makes the relational patterns below compare the status as a signed
            // integer, so negative values can be matched.
            switch ((int)value)
            {
                // This range begins at -1 and includes both ends. So -1, 0, 1 and 2 return true,
                // while -2 and 3 return false unless they equal a named member.
                case >= -1 and <= 2:
                // Traced example: 21 lies in 20 to 22 and returns true. Values 23 to 28 return
                // false, 29 to 32 return true, 33 to 37 return false, 38 to 41 return true, and 42
                // or above returns false. Any of these falls back on the named members checked
                // first.
                case >= 20 and <= 22:
                case >= 29 and <= 32:
                case >= 38 and <= 41:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the seven TransaktionsTransport members listed, Default among them. Any
        /// other value, including one equal in number to an unlisted constant, returns false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.TransaktionsTransport value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTransport.Default:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTransport.Programmiergeraet:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTransport.MediumDirekt:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTransport.Aufbuchleser:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTransport.Smartphone:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTransport.MediumLokaleBefehle:
                case blueControlAPI.Helper.GlobalEnums.TransaktionsTransport.OnLineGruppe:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true only for AktorKonfiguration.Tuerkomponente or IuButtonsInkTuerkomponente.
        /// Any other value of the type reports false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.AktorDTO.AktorKonfiguration value)
        {
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.AktorDTO.AktorKonfiguration.Tuerkomponente:
                case blueControlAPI.Datamodell.DTO.AktorDTO.AktorKonfiguration.IuButtonsInkTuerkomponente:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the twelve TuerkomponenteDTO.Bauformen members listed. Unlike
        /// SchliessmediumDTO.Bauformen above, this type is checked name by name. A gap between two
        /// listed constants is therefore rejected, not accepted as part of a range.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen value)
        {
            switch (value)
            {
                // Rohr20 and EKern01 open the list, and every entry down to KeyPad is an exact
                // constant. EKern01 is matched here as a member of this enum only, separate from
                // the HardwareOfflineTyp.EKern01 label above.
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.Rohr20:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.EKern01:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.OnliKern02:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.EBeschlag3xx:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.EBeschlagAesRadius:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.EBeschlagAesQuadrat:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.EtbIs:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.EtbIm:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.Rm10Rs10He10:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.MifareLeser:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.Magnetkartenleser:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.KeyPad:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the six FreieSchrankwahlModes members listed. Keine is among them, so a
        /// value equal to FreieSchrankwahlModes.Keine counts as defined.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlModes value)
        {
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlModes.IntOeffnung:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlModes.IntOeffnungDauerhaft:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlModes.SmaDurchgang:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlModes.SmaAufschluss:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlModes.ExtOeffnung:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlModes.Keine:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the four FreieSchrankwahlDisplayModes members listed. Keine is accepted
        /// here as well, but as this enum's own constant, which is unrelated to
        /// FreieSchrankwahlModes.Keine.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlDisplayModes value)
        {
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlDisplayModes.PromptFreigebenSperren:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlDisplayModes.PromptSperrenFreigeben:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlDisplayModes.Freigeben:
                case blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.FreieSchrankwahlDisplayModes.Keine:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the eight Sprache members listed, Deutsch through Tschechisch, and
        /// false for any other value. A new language needs a label here before this check accepts
        /// it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Helper.GlobalEnums.Sprache value)
        {
            switch (value)
            {
                case blueControlAPI.Helper.GlobalEnums.Sprache.Deutsch:
                case blueControlAPI.Helper.GlobalEnums.Sprache.Englisch:
                case blueControlAPI.Helper.GlobalEnums.Sprache.Franzoesisch:
                case blueControlAPI.Helper.GlobalEnums.Sprache.Italienisch:
                case blueControlAPI.Helper.GlobalEnums.Sprache.Niederlaendisch:
                case blueControlAPI.Helper.GlobalEnums.Sprache.Portugiesisch:
                case blueControlAPI.Helper.GlobalEnums.Sprache.Spanisch:
                case blueControlAPI.Helper.GlobalEnums.Sprache.Tschechisch:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the six TouchTerminalDTO.DoorTypes members listed. AnalogStandardmodeId
        /// and AnalogStandardModeMifareMod are spelled with different capitalisation, and each
        /// label refers to exactly the member as written.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Datamodell.DTO.TouchTerminalDTO.DoorTypes value)
        {
            switch (value)
            {
                case blueControlAPI.Datamodell.DTO.TouchTerminalDTO.DoorTypes.AlwaysOpen:
                case blueControlAPI.Datamodell.DTO.TouchTerminalDTO.DoorTypes.Binary:
                case blueControlAPI.Datamodell.DTO.TouchTerminalDTO.DoorTypes.AnalogId:
                case blueControlAPI.Datamodell.DTO.TouchTerminalDTO.DoorTypes.AnalogMiFareMod:
                case blueControlAPI.Datamodell.DTO.TouchTerminalDTO.DoorTypes.AnalogStandardmodeId:
                case blueControlAPI.Datamodell.DTO.TouchTerminalDTO.DoorTypes.AnalogStandardModeMifareMod:
                {
                    return true;
                }
                default:
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true for the eight WsspUnknownCommandStatusCodes members listed, one for each
        /// name prefix such as Bxp, Tap, Zkz30 and Bea, and false otherwise. A status code value
        /// outside these eight, including any integer cast to the type, returns false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsDefined(blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes value)
        {
            switch (value)
            {
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.BxpAppCmdProcessingUnknownCmd:
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.TapAppDoorCmdProcessingUnknownCmd:
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.Zkz30AppDoorCmdProcessingUnknownCmd:
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.Tt35AlCmdProcessingUnknownCmd:
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.SteuereinheitAlCmdProcessingUnknownCmd:
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.EtbmotoreinheitAlCmdProcessingUnknownCmd:
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.OnlineleserAlCmdProcessingUnknownCmd:
                case blueControlAPI.Worker.CommClient.CommClientErrorExtensions.WsspUnknownCommandStatusCodes.BeaAlCmdProcessingUnknownCmd:
                {
                    return true;
                }
                // Every WsspUnknownCommandStatusCodes value that matched none of the eight labels
                // ends here and reports false.
                default:
                {
                    return false;
                }
            }
        }
    }
}
