using blueControlAPI.Datamodell.DataManager.NotificationProvider;
using blueControlAPI.Helper.Extensions;
using Microsoft.AspNetCore.Http.HttpResults;

namespace blueControlAPI.ServiceHub;

/// <summary>
/// Emits notifications about the update licensing state and about available new versions.
/// <para>Nothing is emitted for users without Dashboard permission. Depending on the valid-until date
/// of the update license, one notification of rising severity is emitted (expired or unknown,
/// due within one month, due within nine months). An additional
/// <see cref="Helper.GlobalEnums.NotificationType.NewVersionAvailable"/> notification is emitted
/// while an open new-version alarm exists.</para>
/// </summary>
public sealed class NewVersionAvailableNotificationProvider : INotificationProvider
{

	private readonly Interface.DataManager.IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager;
	private readonly Interface.DataManager.ILizenzenManager lizenzenManager;
	private readonly Interface.DataManager.IAlarmeManager alarmeManager;
	private readonly TimeProvider timeProvider;

	/// <param name="berechtigungenManager">Used to suppress all notifications for users without Dashboard permission.</param>
	/// <param name="lizenzenManager">Used to read the update license state and its valid-until date.</param>
	/// <param name="alarmeManager">Used to check whether an open new-version alarm exists.</param>
	/// <param name="timeProvider">Used to obtain the current time.</param>
	public NewVersionAvailableNotificationProvider(
		Interface.DataManager.IBenutzergruppeBerechtigungenManager berechtigungenManager,
		Interface.DataManager.ILizenzenManager lizenzenManager,
		Interface.DataManager.IAlarmeManager alarmeManager,
		TimeProvider timeProvider)
	{
		benutzergruppeBerechtigungenManager = berechtigungenManager;
		this.lizenzenManager = lizenzenManager;
		this.alarmeManager = alarmeManager;
		this.timeProvider = timeProvider;
	}

	/// <inheritdoc />
	public async IAsyncEnumerable<Datamodell.DTO.NotificationDTO> GetNotificationsAsync()
	{
		// Users without Dashboard permission get no notifications at all, not even the new-version
		// one.
		if (!await benutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.Dashboard))
			yield break;

		(bool isFreeUpdatesBlocked, DateTime? freeUpdatesValidUntil) = await lizenzenManager.GetSmaValidUntilAsync();
		// UtcDateTime is used so the comparisons below are made against a UTC clock.
		DateTime now = timeProvider.GetUtcNow().UtcDateTime;

		// A missing date counts the same as an expired one; the blocked flag then decides between
		// the two error types.
		if (freeUpdatesValidUntil is null || freeUpdatesValidUntil.Value < now)
		{
			// Count carries the date in BlueEvoEpoch form, or 0 when no date is known.
			yield return new Datamodell.DTO.NotificationDTO()
			{
				Type = isFreeUpdatesBlocked
							? Helper.GlobalEnums.NotificationType.ErrorUnlicensedUpdatesBlocked
							: Helper.GlobalEnums.NotificationType.ErrorUnknownUpdateLicensing,
				Severity = Datamodell.DTO.NotificationSeverity.Danger,
				Count = freeUpdatesValidUntil?.BlueEvoEpoch() ?? 0
            };
		}
		else if (freeUpdatesValidUntil.Value < now.AddMonths(1))
		{
			// Within one month of expiry the type depends on the blocked flag; when not blocked, a
			// strong warning is sent as NewVersionAvailable.
			yield return new Datamodell.DTO.NotificationDTO()
			{
				Type = isFreeUpdatesBlocked ? Helper.GlobalEnums.NotificationType.NextLicenseToPayIsDue : Helper.GlobalEnums.NotificationType.NewVersionAvailable,
				Severity = Datamodell.DTO.NotificationSeverity.StrongWarning,
				Count = freeUpdatesValidUntil.Value.BlueEvoEpoch()
			};
		}
		else if (isFreeUpdatesBlocked && freeUpdatesValidUntil.Value < now.AddMonths(9))
		{
			// This band is reached only when blocked and expiry falls between one and nine months
			// from now; without the block, nothing is emitted for that range.
			yield return new Datamodell.DTO.NotificationDTO()
			{
				Type = Helper.GlobalEnums.NotificationType.StillOnFreeUpdates,
				Severity = Datamodell.DTO.NotificationSeverity.Warning,
				Count = freeUpdatesValidUntil.Value.BlueEvoEpoch()
			};
		}

		// This check is independent of the licence branches above, so a caller may receive two
		// notifications in one pass.
		if (await HasOpenUpdateAlarmsAsync())
		{
			yield return new Datamodell.DTO.NotificationDTO()
			{
				Type = Helper.GlobalEnums.NotificationType.NewVersionAvailable,
				Severity = Datamodell.DTO.NotificationSeverity.Info,
				Count = 1
			};

		}
	}

	/// <summary>
	/// Returns whether any open alarm of type <see cref="Helper.GlobalEnums.Alarmtypen.NewVersionAvailable"/> exists.
	/// </summary>
	/// <returns><see langword="true"/> if at least one matching alarm exists; otherwise <see langword="false"/>.</returns>
	public async Task<bool> HasOpenUpdateAlarmsAsync()
	{
		// No door component or reference filter, and quittiert false: matches every unacknowledged alarm.
		IReadOnlySet<long> alarmIds = await alarmeManager.GetAlarmIdsAsync(
			alarmtypen: new HashSet<Helper.GlobalEnums.Alarmtypen> { Helper.GlobalEnums.Alarmtypen.NewVersionAvailable },
			tuerkomponenteId: null,
			refId: null,
			quittiert: false);
		// Only the presence of alarms matters; the ids themselves are discarded.
		return alarmIds.Count > 0;
	}


}
