/*
 * Writes a system event as a Systemprotokoll row and saves it in the database. The instance method
 * takes the DbContext from the injected environment and passes it to the static overload, which
 * can also be called directly with any ApiDbContext. The static overload adds the entry, looks up
 * the principal's Benutzer, and hands that user to the context's SaveChangesAsync overload, so the
 * entry is stored in the same save.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System.Threading.Tasks;

namespace blueControlAPI.Helper
{
    public sealed class SystemprotokollWriter : ISystemprotokollWriter
    {
        private IApiEnvironment apiEnvironment;

        public SystemprotokollWriter(IApiEnvironment apiEnvironment)
        {
            this.apiEnvironment = apiEnvironment;
        }

        public async Task WriteProtokollAsync(SystemEreignisGruppe ereignisGruppe, SystemEreignis ereignis, string ereignisZusatz, IBlueControlPrincipal principal)
        {
            await WriteProtokollAsync(apiEnvironment.DbContext, ereignisGruppe, ereignis, ereignisZusatz, principal);
        }

        public static async Task WriteProtokollAsync(ApiDbContext dbContext, SystemEreignisGruppe ereignisGruppe, SystemEreignis ereignis, string ereignisZusatz, IBlueControlPrincipal principal)
        {
            Systemprotokoll protokoll = new Systemprotokoll
            {
                EreignisGruppe = ereignisGruppe,
                EreignisId = ereignis,
                EreignisZusatz = ereignisZusatz,
            };

            _ = await dbContext.Systemprotokolle.AddAsync(protokoll);
            // FindAsync returns null when no Benutzer has this UserId, and that null is what
            // SaveChangesAsync then receives.
            var benutzer = await dbContext.Benutzer.FindAsync(principal.UserId);

            await dbContext.SaveChangesAsync(benutzer);
        }
    }
}
