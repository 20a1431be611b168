/*
 * Registers the scheduler with dependency injection. Each system task is added as a singleton
 * ISystemScheduledTask and each Anlagen task as a singleton IAnlagenScheduledTask, so consumers
 * can resolve every implementation of either interface as a collection. The SchedulerHostedService
 * is registered once as a singleton and exposed to the host through a factory.
 * ScheduledTaskRegistry is added as the transient IScheduledTaskRegistry.
 */
using blueControlAPI.HostedServices.SchedulingTaskQueue.Tasks;
using blueControlAPI.ServiceHub;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue
{
    public static class SchedulerExtensions
    {
        public static IServiceCollection AddBlueControlScheduledTask(this IServiceCollection services)
        {
            // System tasks; an IEnumerable<ISystemScheduledTask> yields them in the order they are
            // registered here.
            services.AddSystemScheduledTask<ConfigureCommServiceRemoteLoggingScheduledTask>();
            services.AddSystemScheduledTask<ConfigureCommServiceErrorMonitoringScheduledTask>();
            services.AddSystemScheduledTask<DeactivateRemoteLoggingIfExpiredScheduledTask>();
            services.AddSystemScheduledTask<OptimizeDatabaseScheduledTask>();
            services.AddSystemScheduledTask<CreateAnlagenBackUpScheduledTask>();


            // Anlagen tasks, registered under IAnlagenScheduledTask; calling
            // AddBlueControlScheduledTask twice adds no duplicates, because each helper uses
            // TryAddEnumerable.
            services.AddAnlagenScheduledTask<DeleteBewegungsdatenAnlagenScheduledTask>();
            services.AddAnlagenScheduledTask<DeletePersonDataAnlagenScheduledTask>();
            services.AddAnlagenScheduledTask<DeleteExpiredTokenAnlagenScheduledTask>();
            services.AddAnlagenScheduledTask<DeleteFinishedTransaktionenScheduledTask>();
            services.AddAnlagenScheduledTask<DeleteMiddlewareSecurityProtokollAnlagenScheduledTask>();
            services.AddAnlagenScheduledTask<DeleteMiddlewareZugriffsProtokollAnlagenScheduledTask>();
            services.AddAnlagenScheduledTask<CleanUpVnBefehleAnlagenScheduledTask>();
            services.AddAnlagenScheduledTask<DeleteOutdatedVnBefehleGlobalScheduledTask>();
            services.AddAnlagenScheduledTask<DeleteOutdatedVnBefehleLocalScheduledTask>();
            services.AddAnlagenScheduledTask<CheckAndCreateHolidayScheduledTask>();
            services.AddAnlagenScheduledTask<RepairGeneralIdentmediumBerechtigungenForOfflineTuerkomponentenScheduledTask>();
            services.AddAnlagenScheduledTask<RemoveAktorConfigDefRepairFlagScheduledTask>();
            services.AddAnlagenScheduledTask<CheckForSystemTimeChangedScheduledTask>();
            services.AddAnlagenScheduledTask<BatterieParameterTuerkomponentenScheduledTask>();

            services.AddAnlagenScheduledTask<TransmitKeysToCommServiceScheduledTask>();
            services.AddAnlagenScheduledTask<InitCommServiceSimulatorScheduledTask>();
            services.AddAnlagenScheduledTask<UpdateOnlineTuerkomponenteAufbuchkalenderScheduledTask>();
            services.AddAnlagenScheduledTask<LdapImportScheduledTask>();
            services.AddAnlagenScheduledTask<EntraIdImportScheduledTask>();
            services.AddAnlagenScheduledTask<AnlagenHeartbeatScheduledTask>();
            services.AddAnlagenScheduledTask<TuerkomponentenBatterieverfallScheduledTask>();
            services.AddAnlagenScheduledTask<LocalFirmwareupdateBundleImportScheduledTask>();
            services.AddAnlagenScheduledTask<ServiceHubRelatedUpdateSyncScheduledTask>();
            services.AddAnlagenScheduledTask<ServiceHubNewVersionAvailableScheduledTask>();
            services.AddAnlagenScheduledTask<PendingFirmwareupdatesForOnlineKomponentenScheduledTask>();

            services.AddSingleton<SchedulerHostedService>();
            // The factory returns the registered singleton rather than creating a second instance,
            // so the host runs the same SchedulerHostedService that ScheduledTaskRegistry resolves
            // and queues tasks into.
            services.AddHostedService(p => p.GetRequiredService<SchedulerHostedService>());
            // Transient: each resolution gets a new registry, which looks up the scheduler and the
            // TimeProvider in its constructor.
            services.AddTransient<IScheduledTaskRegistry, ScheduledTaskRegistry>();
            return services;
        }

        /// <summary>
        /// The DynamicallyAccessedMembers annotation keeps the task type's public constructors when
        /// the app is trimmed, because the container creates the instance through reflection.
        /// </summary>
        private static void AddSystemScheduledTask<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicConstructors)] TSystemScheduledTask>(this IServiceCollection services) where TSystemScheduledTask : class, ISystemScheduledTask
        {
            // TryAddEnumerable skips the descriptor when the same implementation type is already
            // registered for the interface, while still allowing many different implementations.
            services.TryAddEnumerable(ServiceDescriptor.Singleton<ISystemScheduledTask, TSystemScheduledTask>());
        }

        private static void AddAnlagenScheduledTask<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicConstructors)] TAnlagenScheduledTask>(this IServiceCollection services) where TAnlagenScheduledTask : class, IAnlagenScheduledTask
        {
            services.TryAddEnumerable(ServiceDescriptor.Singleton<IAnlagenScheduledTask, TAnlagenScheduledTask>());
        }
    }
}
