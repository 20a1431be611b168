using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/systeminfoheader")]
    public sealed class SysteminfoHeaderController : CRUDController<SysteminfoHeader, SysteminfoHeaderDTO>
    {
        /// <summary>
        /// Every permission slot except the second uses the edit permission.
        /// </summary>
        public SysteminfoHeaderController(IApiEnvironment apiEnv, ISysteminfoHeaderManager manager) : base(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AnlagenInformationenBearbeiten)
        {
        }

        protected override JsonTypeInfo<SysteminfoHeaderDTO> TypeInfoSingleResult => SerializerContext.SysteminfoHeaderDTO;

        protected override JsonTypeInfo<PagedResult<SysteminfoHeaderDTO>> TypeInfoPagedResult => SerializerContext.PagedResultSysteminfoHeaderDTO;

        protected override JsonTypeInfo<List<SysteminfoHeaderDTO?>> TypeInfoListResult => SerializerContext.ListSysteminfoHeaderDTO;

        /// <summary>
        /// Any caller reaching this endpoint passes the per-item read check; the reason is given
        /// below.
        /// </summary>
        protected override bool CheckBenutzergruppenBerechtigungGetById(SysteminfoHeaderDTO entityDto)
        {
            return true; //WebLink-Einstellungen müssen aus der DBInfoController geholt werden können! In den SystemInformationen wäre Berechtigung eigentlich nötig, aber falls in den SystemInformationen User angezeigt werden, kann auch keine bessere Berechtigung hierfür erlaubt werden. Testweise wird erlaubt.
        }

        /// <summary>
        /// Any caller reaching this endpoint passes the per-item update check, for the same reason
        /// as reading.
        /// </summary>
        protected override bool CheckBenutzergruppenBerechtigungPut(SysteminfoHeaderDTO entityDto)
        {
            return true; //WebLink-Einstellungen müssen aus der DBInfoController geholt werden können! In den SystemInformationen wäre Berechtigung eigentlich nötig, aber falls in den SystemInformationen User angezeigt werden, kann auch keine bessere Berechtigung hierfür erlaubt werden. Testweise wird erlaubt.
        }
    }
}
