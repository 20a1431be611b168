/*
 * Deletes a programming device from the current installation. It looks up the stored device by the
 * DTO's Id, then removes the device's network configurations before the device itself, passing
 * AktionsTyp.Geloescht. Unlike the editing worker, it sends nothing to the device.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;

namespace blueControlAPI.Worker.ProgrammiergeraeteController;

public class ProgrammierGeraeteControllerDeleteWorker : ProgrammiergeraeteControllerWorker
{
    private readonly INetzwerkKonfigurationManager _netzwerkKonfigurationManager;

    public ProgrammierGeraeteControllerDeleteWorker(IApiEnvironment apiEnvironment,
        IProgrammiergeraeteManager manager, IAnlagenManager anlagenManager)
        : base(apiEnvironment, manager, anlagenManager)
    {
        _netzwerkKonfigurationManager = ApiEnvironment.ResolveService<INetzwerkKonfigurationManager>();
    }

    public override async Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnAnlageAsync(
        IProgrammiergeraeteManager programmiergeraeteManager,
        INetzwerkKonfigurationManager netzwerkKonfigurationManager, IBlueControlPrincipal principal,
        ProgrammiergeraetDTO bxpDto,
        Programmiergeraet? anlagenBxp = null)
    {
        // Without a stored entity nothing is deleted, and the DTO is returned as given.
        if (anlagenBxp == null)
            return bxpDto;

        // Network configurations are deleted first, then the device.
        await netzwerkKonfigurationManager.DeleteKonfigurationByBxpIdAsync(anlagenBxp.Id, false);
        await programmiergeraeteManager.DeleteAsync(anlagenBxp, principal, AktionsTyp.Geloescht, false);

        return bxpDto;
    }

    protected override async Task<ProgrammiergeraetDTO> ModifyProgrammiergeraetOnCurrentAnlageAsync(
        IBlueControlPrincipal principal, ProgrammiergeraetDTO bxpDto, ProgrammiergeraetKonfigZugriff zuErstVersuchen)
    {
        // Throws ObjectIsNull when the Id is unknown, so the null shortcut in
        // ModifyProgrammiergeraetOnAnlageAsync is never taken from here.
        var oldBxpDto = await ProgrammiergeraeteManager.GetByIdAsync(bxpDto.Id) ??
                        throw new ObjectIsNull();

        // DeleteAsync receives ApiEnvironment.GetUserPrincipal() rather than this method's
        // principal parameter.
        bxpDto = await ModifyProgrammiergeraetOnAnlageAsync(ProgrammiergeraeteManager,
            _netzwerkKonfigurationManager, ApiEnvironment.GetUserPrincipal(), bxpDto, oldBxpDto);
        return bxpDto;
    }

}
