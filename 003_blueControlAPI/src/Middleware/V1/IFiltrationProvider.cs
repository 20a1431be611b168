using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;
using JetBrains.Annotations;

namespace blueControlAPI.Middleware.V1;

/// <summary>
/// Creates filtered queries depending on the <paramref name="filter" /> specification.
/// </summary>
/// <typeparam name="TEntity">DbModel type</typeparam>
public interface IFiltrationProvider<TEntity> where TEntity : BaseDataFields
{
    /// <summary>
    /// The filter specification.
    /// <para />
    /// Key: Filter key
    /// <para />
    /// Value: Possible filter value(s) for respective key; use "#" as separator for multiple values
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.Itself)]
    IQueryable<TDto> GetFilteredItems<TDto>(string filterText, Dictionary<string, string> filter)
        where TDto : BaseDataFieldsDto;
}
