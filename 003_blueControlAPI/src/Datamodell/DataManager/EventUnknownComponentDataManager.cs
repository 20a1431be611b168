/*
 * Data manager for EventUnknownComponent rows, which takes the generic operations from
 * BaseDataManager and adds a lookup of one projected DTO by its parent event id.
 */
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace blueControlAPI.Datamodell.DataManager
{
    //-----------------------------------------------------------------------------------------------------------
    public class EventUnknownComponentDataManager
            : BaseDataManager<EventUnknownComponent, EventUnknownComponentDTO>
            , IEventUnknownComponentDataManager
    {
        public EventUnknownComponentDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }
        
        //-----------------------------------------------------------------------------------------------------------
        public EventUnknownComponentDTO GetByEventIdDto(long eventId)
        {
            // Blocks on the query and returns null when no DTO matches; several matches come back
            // in no fixed order.
            var itemDto = EntityDtoQueryBase.FirstOrDefault(it => it.EventId == eventId);
            return itemDto;
        }
    }
}
