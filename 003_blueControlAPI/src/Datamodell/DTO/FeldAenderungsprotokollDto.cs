/*
 * Records one changed field within a record change: the field's name and its old and new values as
 * text, linked to the change by SatzAenderungId.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class FeldAenderungsprotokollDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// Ordinals 0 to 2 follow the three text properties in declared order.
        /// </summary>
        public enum FeldId : ushort { FeldBezeichnung, WertAlt, WertNeu }

        public long SatzAenderungId { get; set; }
        
        public string FeldBezeichnung { get; set; } = default!;
        public string? WertAlt { get; set; }
        public string? WertNeu { get; set; }
    }
}
