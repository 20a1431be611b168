/*
 * Data manager for EventTkEventListLevelReached rows, which takes the generic operations from
 * BaseDataManager and adds a lookup of one DTO by its parent event id.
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
    public class EventTkEventListLevelReachedDataManager
            : BaseDataManager<EventTkEventListLevelReached, EventTkEventListLevelReachedDTO>
            , IEventTkEventListLevelReachedDataManager
    {
        public EventTkEventListLevelReachedDataManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }
        
        //-----------------------------------------------------------------------------------------------------------
        public EventTkEventListLevelReachedDTO GetByEventIdDto(long eventId)
        {
            // Synchronous, unlike the access managers: it blocks on the query and returns the
            // first DTO with this EventId, or null if there is none.
            var itemDto = EntityDtoQueryBase.FirstOrDefault(it => it.EventId == eventId);
            return itemDto;
        }
    }
}
