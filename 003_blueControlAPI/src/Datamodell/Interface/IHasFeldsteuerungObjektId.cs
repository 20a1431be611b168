/*
 * The non-generic interface returns the object id per instance. The generic one requires a static
 * abstract id and gives a default implementation that forwards the instance call to it, so
 * implementers write only the static member.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Interface;

public interface IHasFeldsteuerungObjektId
{
    FeldsteuerungDTO.FeldsteuerungObjektId GetEntityFeldsteuerungObjektId();
}

public interface IHasFeldsteuerungObjektId<TEntity> : IHasFeldsteuerungObjektId where TEntity: class, IHasFeldsteuerungObjektId<TEntity>
{
    static abstract FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId();

    FeldsteuerungDTO.FeldsteuerungObjektId IHasFeldsteuerungObjektId.GetEntityFeldsteuerungObjektId() => TEntity.GetFeldsteuerungObjektId();
}
