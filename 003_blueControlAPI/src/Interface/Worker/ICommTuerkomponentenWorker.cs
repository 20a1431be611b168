using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Worker;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Door;
using blueControlAPI.WhComm.Info;
using Google.Protobuf;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Worker interface for communication with door components (e.g. handle and lock cylinder) via the local service blueControlService.
/// </summary>
public interface ICommTuerkomponentenWorker : ICommBaseWorker
{
    /// <summary>
    /// Reads all relevant data from a door component (battery state, parameters, permissions).
    /// </summary>
    /// <param name="benutzer">User that triggers the action.</param>
    /// <param name="userSessionId">Pool key of an active user session for that user.</param>
    /// <returns></returns>
    Task<CommTuerkomponenteDTO> ReadComponentAsync(Benutzer benutzer, string? userSessionId = null);

    /// <summary>
    /// Continues incompatible change of the system memberships (as the relevant process may have been paused after restart).
    /// </summary>
    /// <remarks>
    /// Expects that the status "SystemChangeIncomplete" is cleared and an entry is created in the "TuerkomponenteChangeSystemToSend" table here or in a previous transaction.
    /// </remarks>
    /// <param name="benutzer">User that triggers the action.</param>
    /// <param name="serviceComponentSystemParams">System parameters for the service component.</param>
    /// <param name="onCommandExecuted">Callback that is executed after each command message has been executed in the Door component.</param>
    Task ContinueIncompleteChangeSystemAsync(Benutzer benutzer, SystemParameter serviceComponentSystemParams, Func<ComponentWriteProgressResponse, Task> onCommandExecuted);

    /// <summary>
    /// Runs an entry functions for a door component. Based on the given initialization parameters,
    /// the component is initialized with their parameters and permissions and then it is ready to use.
    /// </summary>
    /// <param name="benutzer">User that triggers the action.</param>
    /// <param name="userSessionId">Pool key of an active user session for that user.</param>
    /// <param name="tuerkomponente">Entity of the WH component.</param>
    /// <param name="initParameters">Specified component parameters that is written exclusively during the initialization.</param>
    /// <param name="onCommandExecuted">Callback that is executed after each command message has been executed in the Door component.</param>
    /// <param name="tuerkomponenteLanbenex">LanbeNex to use as database key for the <paramref name="tuerkomponente" /> instance. If not specified, the LanbeNex from <see cref="DeviceKeyState.Lanbenex" /> is used.</param>
    Task InitComponentAsync(Benutzer benutzer, string userSessionId, Tuerkomponente tuerkomponente, ComponentInitParameters initParameters, Func<ComponentWriteProgressResponse, Task> onCommandExecuted, long? tuerkomponenteLanbenex = null);

    /// <summary>
    /// Writes the passed door component permissions to a door component, or only to the database if the requested component is not accessible.
    /// </summary>
    /// <remarks>
    /// If the component is not accessible, the difference to the existing state is stored in <see cref="TuerkomponenteChangePermissionToSend"/> (flag needsConfirmingAsync is set to <code>true</code>).
    ///
    /// If the component is accessible, changed permissions are directly written to the database as well, but not where the writing fails.
    /// The writing fails if the connection to the door component is lost meanwhile or if the component is busy (battery low etc.).
    /// In the latter case, the permission changes in the database shall be considered as final if the client receives any error messages,
    /// even if changes were partially written to the component before it got busy.
    /// </remarks>
    /// <param name="benutzer">User that triggers the action.</param>
    /// <param name="userSessionId">Pool key of an active user session for that user.</param>
    /// <param name="tuerkomponente">Entity of the WH component.</param>
    /// <param name="permissionActuator1List">Permissions for actuator 1.</param>
    /// <param name="permissionActuator2List">Permissions for actuator 2.</param>
    /// <param name="onCommandExecuted">Callback that is executed after each command message has been executed in the Door component.</param>
    Task UpdateComponentPermissionAsync(Benutzer benutzer, string userSessionId, Tuerkomponente tuerkomponente, IReadOnlyList<PermissionActuator> permissionActuator1List, IReadOnlyList<PermissionActuator> permissionActuator2List, Func<ComponentWriteProgressResponse, Task> onCommandExecuted);

    /// <summary>
    /// Writes the passed door component parameters to a door component, or only to the database if the
    /// requested component is not accessible.
    /// </summary>
    /// <remarks>
    /// If the component is not accessible, the difference to the existing state is stored in <see cref="TuerkomponenteChangeParameterToSend"/> (flag needsConfirmingAsync is set to <code>true</code>).
    ///
    /// If the component is accessible, changed parameters are directly written to the database as well, but not where the writing fails.
    /// The writing fails if the connection to the door component is lost meanwhile or if the component is busy (battery low etc.).
    /// In the latter case, the permission changes in the database shall be considered as final if the client receives any error messages,
    /// even if changes were partially written to the component before it got busy.
    /// </remarks>
    /// <param name="benutzer">User that triggers the action.</param>
    /// <param name="userSessionId">Pool key of an active user session for that user.</param>
    /// <param name="tuerkomponente">Entity of the WH component.</param>
    /// <param name="parameters">Updated door component parameters.</param>
    /// <param name="onCommandExecuted">Callback that is executed after each command message has been executed in the Door component.</param>
    Task UpdateComponentParameterAsync(Benutzer benutzer, string userSessionId, Tuerkomponente tuerkomponente, ComponentParameters parameters, Func<ComponentWriteProgressResponse, Task> onCommandExecuted);

    /// <summary>
    /// Updates the firmware of a given door component with the specified file and reports on the update progress via a callback.
    /// </summary>
    /// <param name="benutzer"></param>
    /// <param name="userSessionId">Pool key of an active user session for the passed user.</param>
    /// <param name="tuerkomponenteLanbeNex">LanbeNex of the door component to update.</param>
    /// <param name="updateFile">Content of the firmware update file as byte list.</param>
    /// <param name="onUpdateProgress">
    /// Called when the firmware update progress changed. It is called periodically with the percentage complete and at the end it is called with the result of the firmware update.
    /// Moreover, the callback is called without parameters if the update cannot be started (see <see cref="WorkerException" />).
    /// </param>
    Task UpdateComponentFirmwareAsync(Benutzer benutzer, string userSessionId, uint tuerkomponenteLanbeNex, ByteString updateFile, Func<FirmwareUpdateProgress, Task> onUpdateProgress);

    /// <summary>
    /// Updates the firmware of the control unit via the door component.
    /// </summary>
    /// <param name="benutzer"></param>
    /// <param name="userSessionId">Pool key of an active user session for the passed user.</param>
    /// <param name="controlUnitLanbeNex">LanbeNex of the control unit to update.</param>
    /// <param name="updateFile">Content of the firmware update file as byte list.</param>
    /// <param name="onUpdateProgress">
    /// Called when the firmware update progress changed. It is called periodically with the percentage complete and at the end it is called with the result of the firmware update.
    /// Moreover, the callback is called without parameters if the update cannot be started (see <see cref="WorkerException" />).
    /// </param>
    Task UpdateControlUnitFirmwareViaDoorAsync(Benutzer benutzer, string userSessionId, uint controlUnitLanbeNex, ByteString updateFile, Func<FirmwareUpdateProgress, Task> onUpdateProgress);

    /// <summary>
    /// Updates the firmware of the door motor unit via the door component.
    /// </summary>
    /// <param name="benutzer"></param>
    /// <param name="userSessionId">Pool key of an active user session for the passed user.</param>
    /// <param name="etbMotorUnitLanbeNex">LanbeNex of the door motor unit to update.</param>
    /// <param name="updateFile">Content of the firmware update file as byte list.</param>
    /// <param name="onUpdateProgress">
    /// Called when the firmware update progress changed. It is called periodically with the percentage complete and at the end it is called with the result of the firmware update.
    /// Moreover, the callback is called without parameters if the update cannot be started (see <see cref="WorkerException" />).
    /// </param>
    Task UpdateEtbMotorUnitFirmwareViaDoorAsync(Benutzer benutzer, string userSessionId, uint etbMotorUnitLanbeNex, ByteString updateFile, Func<FirmwareUpdateProgress, Task> onUpdateProgress);

    /// <summary>
    /// Asks the service for the battery table entry with the given parameters (battery typ ID and matching/maximum table version).
    /// </summary>
    /// <param name="batteryTypeId">Battery table entry to find: The type of the used battery.</param>
    /// <param name="tableVersion">Battery table entry to find: Version of the battery table to which this entry belongs.</param>
    /// <param name="component">Door component (e.g. 2 handle sides or 1 lock cylinder for a handle lock) of which the battery type is requested.</param>
    /// <returns>Model of the service message containing the requested battery table entry or null if no battery table entry could be found</returns>
    Task<BatteryTableEntry?> FindBatteryTableEntryAsync(uint batteryTypeId, int tableVersion, CommTuerkomponenteDTO component);

    /// <summary>
    /// Sets the battery type and battery types with tolerance <paramref name="component"/> to the battery type defined by the specified database battery table entry.
    /// </summary>
    /// <param name="batteryTableEntry">Battery type to save on the <paramref name="component"/></param>
    /// <param name="component">Battery type and tolerance to save the battery information to.</param>
    void SetBatteryTypeInTuerkomponente(BatteryTableEntry batteryTableEntry, ITuerkomponenteBatteryInfos component);

    /// <summary>
    /// Returns the specified number of <see cref="DayChanging"/> instances from the given region ID for the given time zone in a sorted list, ordered by StartDay.
    /// </summary>
    /// <param name="regionId">Region of the <see cref="Tuerkomponente"/>, for which the day changings are requested.</param>
    /// <param name="timeZone">Time zone that the start and end of day periods in day changings refer to.</param>
    /// <param name="numberOfYears">Number of years to query for day changing periods.</param>
    /// <param name="listSize">Max. size of the returned list.</param>
    List<DayChanging> GetDayChangingsSorted(long regionId, TimeZoneInfo timeZone, int numberOfYears, int listSize);

    /// <summary>
    /// Gets the time profile for the given zeitprofilNr.
    /// </summary>
    /// <param name="zeitprofilNr"></param>
    /// <returns>Relevant regional time profile.</returns>
    TimeProfile GetTimeProfileByNr(int zeitprofilNr);

    /// <summary>
    /// Gets the time profile for the given zeitprofilId.
    /// </summary>
    /// <param name="zeitprofilId"></param>
    /// <returns>Relevant regional time profile.</returns>
    /// <exception cref="WorkerException">If the time profile does not exist.</exception>
    TimeProfile GetTimeProfileById(long zeitprofilId);

    /// <summary>
    /// Get a subset of the global time profile list (max. 255 elements) that fits onto a door component.
    /// </summary>
    /// <returns>List of 255 or fewer global time profiles.</returns>
    List<TimeProfile> GetGlobalTimeProfiles();

    /// <summary>
    /// Preferred method to check whether the door component is accessible.
    /// </summary>
    /// <param name="lanbenex">LanbeNex of the door component to check or null if the global default door is to be checked</param>
    /// <param name="benutzer">User that triggers the action (might be the worker user unless the check is requested manually).</param>
    /// <param name="userSessionId">Pool key of an active user session for the given user or null if the fact whether the service session exists is not verified</param>
    /// <returns>True if the door component is verified to be connected</returns>
    Task<bool> IsComponentConnectedAsync(long lanbenex, Benutzer benutzer, string? userSessionId = null);

    /// <summary>
    /// Wipes the data of the given door component.
    /// </summary>
    /// <param name="tuerkomponenteLanbenex">LANBENEX of the door component to wipe</param>
    /// <param name="benutzer">User that triggers the action.</param>
    /// <param name="userSessionId">Pool key of an active user session for that user.</param>
    /// <param name="serviceComponentSystemParams">System parameters for the service component.</param>
    /// <param name="onCommandExecuted">Callback that is executed after each command message has been executed in the Door component.</param>
    Task WipeComponentAsync(long tuerkomponenteLanbenex, Benutzer benutzer, string userSessionId, SystemParameter? serviceComponentSystemParams, Func<ComponentWriteProgressResponse, Task>? onCommandExecuted = null);

    /// <summary>
    /// Represents all types of parameters of the door component, including image and media settings.
    /// </summary>
    public record ComponentParameters
    {
        /// <summary>
        /// List of <see cref="DayChanging"/> instances valid for the relevant region.
        /// </summary>
        public IEnumerable<DayChanging> DayChangings { get; set; } = [];

        /// <summary>
        /// List of <see cref="DstInterval"/> instances valid for the relevant region.
        /// </summary>
        public IEnumerable<DstInterval> DstIntervals { get; set; } = [];

        /// <summary>
        /// Gets or sets the collection of global time profiles currently in use.
        /// </summary>
        public IEnumerable<TimeProfile> TimeProfiles { get; set; } = [];

        /// <summary>
        /// List of terminals calendar metrics valid for the relevant region.
        /// </summary>
        public IEnumerable<DfgCalendar> DfgCalendars { get; set; } = [];

        /// <summary>
        /// The user's time zone offset (including DST; in seconds).
        /// </summary>
        public int TimeZoneOffset { get; set; }

        /// <summary>
        /// The maximum allowed number of media bookings for identification media in the locker of the door component (between 1 and 13)
        /// </summary>
        public byte MaxAnzahlIdentmediumSchrankbelegungen { get; set; }
    }

    /// <summary>
    /// Represents all types of parameters for initializing a door component, including image and media settings.
    /// </summary>
    public record ComponentInitParameters : ComponentParameters
    {

        /// <summary>
        /// Permissions for actuator 1.
        /// </summary>
        public IEnumerable<PermissionActuator> PermissionsActuator1 { get; set; } = [];

        /// <summary>
        /// Permissions for actuator 2.
        /// </summary>
        public IEnumerable<PermissionActuator> PermissionsActuator2 { get; set; } = [];

        /// <summary>
        /// System parameters for the service component.
        /// </summary>
        public SystemParameter? ServiceComponentSystemParams { get; set; }

        /// <summary>
        /// The version of the hotel process.
        /// </summary>
        public uint HotelVersion { get; set; }
    }
}
