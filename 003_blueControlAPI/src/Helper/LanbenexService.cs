/*
 * Reports whether a numeric value is already in use by asking each ILanbenexResolver from the API
 * environment in turn. The first resolver whose result yields an owner wins, and its object and
 * owner go into the returned DTO. If none does, the DTO is marked not in use. IsLanbenexInUseAsync
 * reduces that DTO to its flag.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Helper;

public class LanbenexService : Interface.Helper.ILanbenexService
{
    private readonly IApiEnvironment apiEnvironment;

    public LanbenexService(IApiEnvironment apiEnvironment)
    {
        this.apiEnvironment = apiEnvironment;
    }

    /// <inheritdoc />
    public async Task<bool> IsLanbenexInUseAsync(uint lanbenex, CancellationToken cancellationToken = default)
    {
        var checkResultDto = await CheckLanbenexIsInUseAsync(lanbenex, cancellationToken);
        return checkResultDto.ValueInUse;
    }

    /// <inheritdoc />
    public async Task<LanbenexUniqueCheckResultDTO> CheckLanbenexIsInUseAsync(uint lanbenex, CancellationToken cancellationToken = default)
    {
        // Resolvers are asked in the order ResolveServices returns them, and the loop stops at the
        // first hit. Cancellation is checked before each resolver is called.
        foreach (var lanbenexResolver in apiEnvironment.ResolveServices<ILanbenexResolver>())
        {
            cancellationToken.ThrowIfCancellationRequested();
            var (objekt, lanbenexResult) = await lanbenexResolver.CheckLanbenexIsInUseAsync(lanbenex, cancellationToken);
            if (lanbenexResult.TryGetResult(out var owner))
                return new(lanbenex, true, objekt, owner);
        }

        // This is also the result when no resolver is registered.
        return new(lanbenex, false, null, null);
    }
}
