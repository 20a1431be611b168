using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.DataManager;

public partial class BerechtigungenManager
{
    /// <summary>
    /// The single locks of one medium whose status and kind are among the given ones.
    /// </summary>
    private IQueryable<Einzelschliessung> GetVnIdentmediumBerechtigungen(long identmediumId,
        IReadOnlyList<BerechtigungsStatus> status, IReadOnlyList<BerechtigungsArtEinzelschliessung> arten) =>
        EinzelschliessungQueryBase.Where(b => b.SchliessmediumId == identmediumId
            && status.Contains(b.Status)
            && arten.Contains(b.Berechtigungsart));
}
