/*
 * Builds filtered, projected queries for one entity type using a manager that supplies the base
 * entity query and free-text matching. The API environment provides the mapper for DTO projection
 * and is passed along to the text-filter step. Callers get a DTO query that they can refine
 * further.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1
{
    public class FiltrationProvider<TEntity, TSupportsFilterText> : IFiltrationProvider<TEntity>
        where TEntity : BaseDataFields
        where TSupportsFilterText : ISupportsFilterText<TEntity>
    {
        private readonly IApiEnvironment _apiEnvironment;
        private readonly ISupportsFilterText<TEntity> _manager;

        /// <summary>
        /// The manager parameter uses the concrete type argument so the container resolves the
        /// registered manager, and the constructor stores it behind the interface.
        /// </summary>
        public FiltrationProvider(IApiEnvironment apiEnvironment, TSupportsFilterText manager)
        {
            _apiEnvironment = apiEnvironment ?? throw new ArgumentNullException(nameof(apiEnvironment));
            if (manager is null)
            {
                throw new ArgumentNullException(nameof(manager));
            }

            _manager = manager;
        }


        public IQueryable<TDto> GetFilteredItems<TDto>(string filterText, Dictionary<string, string> filter)
            where TDto : BaseDataFieldsDto

        {
            // Text filtering runs on entities before projection, while the dictionary filter
            // compares DTO properties after it; ordering by Id gives callers a stable sequence.
            var query = _manager
                .EntityQueryBase                 
                .WhereFilterTextApplies(_apiEnvironment, _manager, filterText)                
                .SafeProjectTo<TEntity, TDto>(_apiEnvironment.Mapper)                
                .WherePropertiesEqual(filter)                
                .OrderBy(e => e.Id)
                ;

            return query;
        }
    }
}
