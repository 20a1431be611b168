using System.Collections.Generic;

using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.Factory
{
    /// <summary>
    /// Provides methods for all requests within a comtask concerning the <see cref="ComTaskCase.Tap"/> use-case.
    /// </summary>
    public interface IComTaskTapSyncRequestFactory : IComTaskSyncRequestFactory
    {
        /// <inheritdoc/>
        ComTaskCase IComTaskSyncRequestFactory.Case => ComTaskCase.Tap;

        /// <summary>
        /// Creates a request command to open an identmedium session between the TapProtocol and an Ausweisleser op LS-30.
        /// </summary>
        /// <param name="inactivityTimeoutSeconds">
        /// The number of seconds after which the Ausweisleser can safely assume that no functions through the Tap are desired and resets the old commands.
        /// </param>
        /// <param name="lanbeNex">Unique ID of this device in the system. This is read from the device.</param>
        /// <returns>A <see cref="ComTaskSyncRequest"/> which identifies the type of ComTask to interpret this request.</returns>
        ComTaskSyncRequest MakeSessionStartRequest(
            ushort inactivityTimeoutSeconds,
            long lanbeNex);

        /// <summary>
        /// Creates a request command to close an identmedium session between the TapProtocol and an Ausweisleser op LS-30.
        /// </summary>
        /// <param name="lanbeNex">Unique ID of this device in the system. This is read from the device.</param>
        /// <returns>A <see cref="ComTaskSyncRequest"/> which identifies the type of ComTask to interpret this request.</returns>
        ComTaskSyncRequest MakeSessionStopRequest(
            long lanbeNex);

        /// <summary>
        /// Creates a request command to read an identmedium LANBENEX from an Ausweisleser op LS-30.
        /// </summary>
        /// <param name="tapLanbenex">Unique ID of the tap matching this device in the system. This is read from the device.</param>
        /// <param name="expectedIdentmediumLanbenex">Optional. The ausweisleser will only return this command if an identmedium is present within its radio field.</param>
        /// <returns>A <see cref="ComTaskSyncRequest"/> which identifies the type of ComTask to interpret this request.</returns>
        ComTaskSyncRequest MakeSessionReadIdentmediumDataCommand(
            long? expectedIdentmediumLanbenex,
            long? tapLanbenex = null);

        /// <summary>
        /// Creates a request command to read an identmedium LANBENEX from an Ausweisleser op LS-30.
        /// </summary>
        /// <param name="tapLanbenex">Unique ID of the tap matching this device in the system. This is read from the device.</param>
        /// <returns>A <see cref="ComTaskSyncRequest"/> which identifies the type of ComTask to interpret this request.</returns>
        ComTaskSyncRequest MakeSessionReadIdentmediumLanbenexRequest(
            long? tapLanbenex = null);

        /// <summary>
        /// Creates a request command to write master-data of the blueControl-application onto an identmedium present within the radio field of an Ausweisleser op LS-30.
        /// </summary>
        /// <param name="identmediumLanbenex">The identmedium LANBENEX to uniquely identify the TO-COM component in the system.</param>
        /// <param name="masterData">
        /// The master data that shall be written on the identmedium. This will overwrite any existing master data on the identmedium.
        /// </param>
        /// <param name="tapLanbenex">Unique ID of the tap matching this device in the system. This is read from the device.</param>
        /// <returns>A <see cref="ComTaskSyncRequest"/> which identifies the type of ComTask to interpret this request.</returns>
        ComTaskSyncRequest MakeSessionWriteIdentmediumMasterdataCommandRequest(
            long identmediumLanbenex,
            MasterData masterData,
            long? tapLanbenex = null);

        /// <summary>
        /// Creates a request command to write the locker names to the components, connected via a virtual network.
        /// </summary>
        /// <param name="orderedComponentIdToNameMapping">Contains all components which are expected to be written to. Enumerated and ordered by down-stream ID of component (1, 2, ..., 7, 8).</param>
        /// <returns>A <see cref="ComTaskSyncRequest"/> which identifies the type of ComTask to interpret this request.</returns>
        ComTaskSyncRequest MakeWriteTapLockerNamesRequest(
            IDictionary<uint, string> orderedComponentIdToNameMapping);

        /// <summary>
        /// Creates a request command to validate the correctness of the responses, originally coming from <see cref="MakeWriteTapLockerNamesRequest"/>.
        /// </summary>
        /// <param name="componentIdToComponentLanbenex">Mapping from component ID (1-8).</param>
        /// <param name="transactionIdToComponentLanbenex">Mapping from transaction ID (0-7).</param>
        /// <returns>A <see cref="ComTaskSyncRequest"/> which identifies the type of ComTask to interpret this request.</returns>
        ComTaskSyncRequest MakeValidateVirtualNetworkResponsesRequest(
            IReadOnlyDictionary<uint, uint> componentIdToComponentLanbenex,
            IReadOnlyDictionary<uint, uint> transactionIdToComponentLanbenex);
    }
}
