/*
 * Forwards simulator operations to a remote simulator client resolved from the API environment.
 * Every method sends a request, awaits the reply object, passes its Error part to ThrowIfError,
 * then returns the Response part when there is one.
 */
using System.Threading.Tasks;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm.Simulator;

namespace blueControlAPI.Worker.Comm
{
  public class CommSimulatorWorker : ICommSimulatorWorker
  {
    /// <summary>
    /// Resolved once in the constructor and shared by every call on this worker.
    /// </summary>
    private readonly Simulator.SimulatorClient _simulatorClient;

    public CommSimulatorWorker(IApiEnvironment apiEnvironment)
    {
      _simulatorClient = apiEnvironment.ResolveService<Simulator.SimulatorClient>();
    }

    public async Task<IsSimulatorActiveResponse> IsSimulatorActiveAsync()
    {
      IsSimulatorActiveRequest request = new IsSimulatorActiveRequest();
      IsSimulatorActiveResponseOrError response = await _simulatorClient.IsSimulatorActiveAsync(request);
      // Error is checked before Response is read, so a failed call is reported through
      // ThrowIfError rather than returned.
      response.Error.ThrowIfError();
      return response.Response;
    }

    public async Task ResetAsync()
    {
      ResetRequest request = new ResetRequest();
      // Reset yields no data; its reply is only checked for an error.
      ResetResponseOrError response = await _simulatorClient.ResetAsync(request);
      response.Error.ThrowIfError();
    }

    public async Task<GetSimulatedWhuidsResponse> GetSimulatedWhuidsAsync()
    {
      GetSimulatedWhuidsRequest request = new GetSimulatedWhuidsRequest();
      GetSimulatedWhuidsResponseOrError response = await _simulatorClient.GetSimulatedWhuidsAsync(request);
      response.Error.ThrowIfError();
      return response.Response;
    }
    public async Task<GetNextAvailableWhuidsResponse> GetNextAvailableWhuidsAsync()
    {
      GetNextAvailableWhuidsRequest request = new GetNextAvailableWhuidsRequest();
      GetNextAvailableWhuidsResponseOrError response = await _simulatorClient.GetNextAvailableWhuidsAsync(request);
      response.Error.ThrowIfError();
      return response.Response;
    }
    /// <summary>
    /// Unlike the other methods, the caller supplies the request instead of receiving a newly
    /// constructed one.
    /// </summary>
    public async Task CreateSimulatedComponentsAsync(CreateSimulatedComponentsRequest request)
    {
      CreateSimulatedComponentsResponseOrError response = await _simulatorClient.CreateSimulatedComponentsAsync(request);
      response.Error.ThrowIfError();
    }

  }
}
