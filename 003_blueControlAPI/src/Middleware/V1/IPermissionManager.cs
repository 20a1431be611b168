using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;
using blueControlAPI.Middleware.V1.Worker;

namespace blueControlAPI.Middleware.V1;

/// <summary>
/// Public entry point for visitor media and authorization-group permissions. Results are returned
/// as bulk results.
/// </summary>
public interface IPermissionManager
{
    /// <summary>
    /// Creates, parametrizes and assigns a new visitor identification medium to the requested person, then progresses the
    /// authorization with
    /// the specified authorization group memberships. The medium will be set to blocked state.
    /// </summary>
    /// <param name="request">See <see cref="CreateVisitorIdentificationMediumDto" /></param>
    /// <exception cref="EntryNotFoundException">Requested entry does not exist (anymore)</exception>
    /// <exception cref="InvalidOperationException">Requested operation cannot be done</exception>
    /// <exception cref="NoBookUpReaderException">No valid book up reader available</exception>
    /// <exception cref="NoPrivilegesException">
    /// Logged in user does not have administration privileges to accomplish such
    /// requests
    /// </exception>
    /// <exception cref="EntryAlreadyExistsException">Person already has a non-blocked card</exception>
    Task<BulkResultDto<long?>> CreateVisitorMediumAsync(CreateVisitorIdentificationMediumDto request,
        ICreateVisitorIdentmediumWorker.IEventSink? eventSink = null);

    /// <summary>
    /// Revokes all block/access approvals, unblocks then removes all authorization groups.
    /// The medium will be set to blocked state.
    /// </summary>
    /// <exception cref="EntryNotFoundException">Requested entry does not exist (anymore)</exception>
    /// <exception cref="InvalidOperationException">Requested operation cannot be done</exception>
    /// <exception cref="NoBookUpReaderException">No valid book up reader available</exception>
    /// <exception cref="NoPrivilegesException">
    /// Logged in user does not have administration privileges to accomplish such
    /// requests
    /// </exception>
    Task<BulkResultDto<long?>> RemoveVisitorMediumAsync(long virtualNetworkHubId,
        IRemoveVisitorIdentmediumWorker.IEventSink? eventSink = null);

    /// <summary>
    /// Adds the identification medium to the requested authorization groups with the requested authorization group
    /// Permission type.
    /// </summary>
    Task<BulkResultDto> AssignIdentmediumToAuthorizationGroupAsync(
        List<TargetedAuthorizationGroupPermissionDto> permissions, bool allOrNothing = true);
    
    /// <summary>
    /// Delete all Permissions from the filtered identification medium to authorization group relations.
    /// </summary>
    Task<BulkResultDto> DeletePermissionsAsync(
        IQueryable<Gruppenschliessung> filteredItems, bool allOrNothing);
    
    /// <summary>
    /// Delete all Permissions between authorization group and the specified identification mediums
    /// </summary>
    Task<BulkResultDto> DeletePermissionsAsync(
        List<SelectedAuthorizationGroupPermissionDto> selectedItems, bool allOrNothing
    );

    /// <summary>
    /// Both a list of ids and a predicate over ids are passed in.
    /// </summary>
    Task<IEnumerable<IdentificationMediumSynchronizationStatusDto>> GetSyncStatusAsync(IReadOnlyCollection<long> identmediumIds,
        Expression<Func<long, bool>> identmediumIdPredicate);
}
