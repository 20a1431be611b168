/*
 * Creates protocol documents for a Schliessmedium and its Person. A single protocol comes back as
 * a byte array plus file name; many protocols are streamed back as one push-stream HTTP result.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.AspNetCore.Http.HttpResults;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ISchliessmediumProtokolleManager
{
    Task<(byte[] dokument, string fileName)> CreateProtokollAsync(ProtokollArt protokollArt, Schliessmedium schliessmedium, Person person, long? wechselHistorieId, IBlueControlPrincipal principal, GlobalEnums.Sprache sprache);
    /// <summary>
    /// Takes the requests and the already-loaded entity pairs as two separate lists.
    /// </summary>
    Task<PushStreamHttpResult> CreateProtokolleAsync(List<GetOrCreateIdentmediumProtokollDTO> anfragen, List<(Schliessmedium Schliessmedium, Person Person)> dbObjekte, IBlueControlPrincipal principal);
}
