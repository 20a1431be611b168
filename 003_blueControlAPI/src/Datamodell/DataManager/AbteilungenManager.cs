/*
 * Manages Abteilung value sets through the shared value-set base manager, with change-log writing
 * and the pre-cache counter switched on. When the base asks for an ID for a label, the override
 * builds a new Abteilung with that label, adds it, and returns its ID.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Schnittstelle zur Datenhaltung von <see cref="Abteilung"/>.
    /// </summary>
    public class AbteilungenManager : BaseWertemengenManager<Abteilung, WertemengeDTO>, IAbteilungenManager
    {
        /// <inheritdoc />
        public AbteilungenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        /// <inheritdoc />
        public override bool WriteAenderungsprotokoll => true;

        /// <inheritdoc />
        public override bool UsePreCacheCounter => true;

        /// <inheritdoc />
        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var abteilung = new Abteilung() { Bezeichnung = bezeichnung };
            // The ID is read only after this awaited add, so it reflects any value set on the
            // entity during the add.
            await AddAsync(abteilung, principal, withTransaction);
            return abteilung.Id;
        }
    }
}
