/*
 * Maps a system info header to tblSysteminfoHeader, adding only the Haendlerbezeichnung column to
 * what BasicWertemenge provides, and returns the ISysteminfoHeaderManager service as its data
 * manager.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSysteminfoHeader")]
    public class SysteminfoHeader : BasicWertemenge, IHasDataManager<SysteminfoHeader>
    {   
        [Column("haendler_bezeichnung")]
        public string? Haendlerbezeichnung { get; set; }

        public static new IBaseDataManager<SysteminfoHeader> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISysteminfoHeaderManager>();
        }
    }
}
