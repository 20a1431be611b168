/*
 * Declares how permissions become transactions. VN permissions are released from DTOs, with
 * options for complete transactions, skipping status checks and reusing a component cache. ZKZ
 * permissions are turned into transactions separately.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.Worker.Berechtigungen;

public interface IBerechtigungTransaktionWorker
{
    Task VnBerechtigungenFreigebenAsync(List<EinzelschliessungDTO> berechtigungDtoList,
        bool createKomplettTransaktionen = false, bool ignoreStatus = false,
        IKomponentenCache? komponentenCache = null);

    Task CreateTransactionsForZkzBerechtigungenAsync(List<Einzelschliessung> berechtigungen);
}
