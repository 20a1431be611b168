/*
 * DTO adds the Schliessmedium id plus the optional time profile id and validity window that the
 * entity contract also has.
 */
using System;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Interface;

public interface IIdentmediumBerechtigungDTO: IBerechtigungDTO
{
    long SchliessmediumId { get; }
    
    long? ZeitprofilBerechtId { get; }
    DateTime? GueltigVon { get; }
    DateTime? GueltigBis { get; }
}
