/*
 * Lists person-import connections of two kinds in one paged result. LDAP and Entra ID connections
 * are each projected through AutoMapper into the shared PersonenImportVerbindungDTO, then joined
 * into one query. The paging helper runs that query with the caller's parameters. The two
 * connection managers supply only their base entity queries.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    //-----------------------------------------------------------------------------------------------------------
    public class ExternalInterfacesManager : IExternalInterfacesManager
    {
        //-----------------------------------------------------------------------------------------------------------
        private readonly IMapper _mapper;
        /// <summary>
        /// Supplies the LDAP connection rows that feed the combined list.
        /// </summary>
        private readonly ILdapVerbindungenManager _ldapVerbindungenManager;
        /// <summary>
        /// Supplies the Entra ID connection rows that are appended after the LDAP rows.
        /// </summary>
        private readonly IEntraIdVerbindungenManager _entraIdVerbindungenManager;

        //-----------------------------------------------------------------------------------------------------------
        public ExternalInterfacesManager(
                IMapper mapper
                , ILdapVerbindungenManager ldapVerbindungenManager
                , IEntraIdVerbindungenManager entraIdVerbindungenManager)
        {
            _mapper = mapper;
            _ldapVerbindungenManager = ldapVerbindungenManager;
            _entraIdVerbindungenManager = entraIdVerbindungenManager;
        }

        public async Task<PagedResult<PersonenImportVerbindungDTO>> GetPersonImportConnectionsAsync(
            FindPagingQueryParameters queryParameters)
        {
            // ProjectTo keeps the projection inside the query instead of mapping loaded entities.
            var ldapConnenctions = _ldapVerbindungenManager.EntityQueryBase
                .ProjectTo<PersonenImportVerbindungDTO>(_mapper.ConfigurationProvider);
            var entraIdConnections = _entraIdVerbindungenManager.EntityQueryBase
                .ProjectTo<PersonenImportVerbindungDTO>(_mapper.ConfigurationProvider);
            // Concat needs both sides to have the same DTO shape; duplicates are kept, and the
            // LDAP rows precede the Entra ID rows unless paging sorts them.
            var query = ldapConnenctions.Concat(entraIdConnections);

            // The combined query is not run until the paging helper runs it.
            PagedResult<PersonenImportVerbindungDTO> result = await PagedResult.GetPagedResultAsync(query, queryParameters);
            return result;
        }
    }
    //-----------------------------------------------------------------------------------------------------------
}
