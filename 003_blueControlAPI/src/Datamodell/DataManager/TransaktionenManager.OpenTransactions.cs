using LinqKit;

namespace blueControlAPI.Datamodell.DataManager;

public sealed partial class TransaktionenManager
{
    /// <summary>
    /// Narrows xp in place to open transactions. With status values given, only those count;
    /// without, every status except Default and Abgeschlossen counts as open (as in
    /// GetTransaktionenStatus with nurOffene). Permission transactions are the DownBerechtigung and
    /// DownBerechtigungIdentmedium types (as in GetTransaktionenBaseQuery), every other type is a
    /// parameter transaction; each kind is kept only when its flag is set.
    /// </summary>
    private static void UpdatePredicateForOpenTransactions(ExpressionStarter<Transaktion> xp,
        bool mitBerechtigungen, bool mitParameter, TransaktionsStatus[] statusParams)
    {
        if (statusParams is { Length: > 0 })
            xp.And(t => statusParams.Contains(t.Transaktionsstatus));
        else
            xp.And(t => t.Transaktionsstatus != TransaktionsStatus.Default &&
                        t.Transaktionsstatus != TransaktionsStatus.Abgeschlossen);

        if (!mitBerechtigungen)
            xp.And(t => t.Transaktionstyp != TransaktionsTyp.DownBerechtigung &&
                        t.Transaktionstyp != TransaktionsTyp.DownBerechtigungIdentmedium);

        if (!mitParameter)
            xp.And(t => t.Transaktionstyp == TransaktionsTyp.DownBerechtigung ||
                        t.Transaktionstyp == TransaktionsTyp.DownBerechtigungIdentmedium);
    }
}
