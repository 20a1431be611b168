/*
 * Field ids for SchliessmediumwechselHistorie, numbered from 0 in declaration order.
 */
using System;

namespace blueControlAPI.Datamodell.BaseEntity;

partial class SchliessmediumwechselHistorie
{
    public enum FeldId : UInt16
    {
        /// <summary>
        /// This is 0 here but 2 in SchliessmediumwechselHistorieDTO.FeldId, so match ids between
        /// the two enums by name.
        /// </summary>
        SchliessmediumId = 0,
        ZuordnungBis,       
        PrevPersonId,     
        PersonId,  
    }
}
