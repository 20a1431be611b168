/*
 * Carries one battery reading of a Schliessmedium: when the event occurred, the remaining capacity
 * in percent, a low-charge flag and the charge-cycle count.
 */
using System;
using Newtonsoft.Json;

namespace blueControlAPI.Datamodell.DTO
{
    public class SchliessmediumAkkuHistorieDTO : BaseDataFieldsDTO
    {
        public Int64 SchliessmediumId { get; set; }
        public DateTime EventErzeugt { get; set; }
        public byte RestkapazitaetProzent { get; set; }
        public bool LadungNiedrig { get; set; }
        public uint Ladezyklen { get; set; }
    }
}
