using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.General;

/// <summary>
/// For entities that build their own change-log entry for certain properties instead of using the
/// default.
/// </summary>
public interface IHasAenderungSonderlocke : IHasFeldsteuerungObjektId
{
    /// <summary>
    /// Übersetzt das Property '<paramref name="propertyName"/>' in das Anzeige-Label.
    /// </summary>
    /// <param name="alteEntity">Im Login der alte Wert des Properties</param>
    /// <param name="neueEntity">Im Login der neue Wert des Properties</param>
    /// <param name="propertyName">Der Property-Name</param>
    public Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, object alteEntity, object neueEntity, string propertyName);
}
/// <summary>
/// Generic form. The entity type supplies the logic as a static member, which the non-generic
/// member forwards to.
/// </summary>
public interface IHasAenderungSonderlocke<TEntity> : IHasAenderungSonderlocke, IHasFeldsteuerungObjektId<TEntity> where TEntity : class, IHasAenderungSonderlocke<TEntity>
{
    /// <summary>
    /// Übersetzt das Property '<paramref name="propertyName"/>' in das Anzeige-Label.
    /// </summary>
    /// <param name="alteEntity">Im Login der alte Wert des Properties</param>
    /// <param name="neueEntity">Im Login der neue Wert des Properties</param>
    /// <param name="propertyName">Der Property-Name</param>
    public static abstract Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, TEntity alteEntity, TEntity neueEntity, string propertyName);

    /// <summary>
    /// Bridges the untyped call to the static implementation. An object of the wrong type throws
    /// InvalidCastException at the cast.
    /// </summary>
    async Task<OptionalResult<FeldAenderungsprotokoll>> IHasAenderungSonderlocke.GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, object alteEntity, object neueEntity, string propertyName) => await TEntity.GetFeldAenderungsprotokollAsync(apiEnvironment, (TEntity)alteEntity, (TEntity)neueEntity, propertyName);
}
