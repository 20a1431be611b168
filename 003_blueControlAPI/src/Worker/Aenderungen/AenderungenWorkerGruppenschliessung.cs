/*
 * Holds one group-lock permission change: the permission, its group label, the medium id, the new
 * and previous change kinds, and the creation time. Berechtigung and Gruppenbezeichnung must be
 * given at initialization, though the label may be null.
 */
using System;

using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker.Aenderungen;

public class AenderungenWorkerGruppenschliessung
{
    public required Gruppenschliessung Berechtigung { get; init; }

    public required string? Gruppenbezeichnung { get; init; }

    public long SchliessmediumId { get; init; }

    public BerechtigungsArtGruppenschliessung? AenderungsArt { get; init; }

    public BerechtigungsArtGruppenschliessung? AenderungsArtAlt { get; init; }

    public DateTime? Angelegt { get; init; }
}
