/*
 * Entity types implement a static abstract factory that returns their data manager for an API
 * environment. Generic code can call it through the type parameter, without an instance.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.Interface;

public interface IHasDataManager<TEntity> where TEntity : class, IHasDataManager<TEntity>
{
    static abstract IBaseDataManager<TEntity> GetDataManager(IApiEnvironment apiEnvironment);
}
