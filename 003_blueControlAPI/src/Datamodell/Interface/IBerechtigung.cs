/*
 * Read-only base contract for permission entities: an id, an optional time profile id with its
 * entity, a lock status, and an optional validity window.
 */
using System;
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.Interface;

public interface IBerechtigung
{
    long Id { get; }
    
    long? ZeitprofilBerechtId { get; }
    ZeitprofilHeader? Zeitprofilberecht { get; }
    BerechtigungsSperrStatus Sperrstatus { get; }
    
    DateTime? GueltigVon { get; }
    DateTime? GueltigBis { get; }
}
