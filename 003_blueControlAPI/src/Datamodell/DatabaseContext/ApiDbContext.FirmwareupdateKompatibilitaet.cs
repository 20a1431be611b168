/*
 * Configures the EF Core mapping for FirmwareupdateKompatibilitaet inside the partial ApiDbContext
 * by giving the primary key on Id an explicit constraint name and adding a named composite index
 * over hardware system id, type id and iteration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DatabaseContext
{
    public sealed partial class ApiDbContext : DbContext
    {
        private static void ConfigureFirmwareupdateKompatibilitaet(EntityTypeBuilder<FirmwareupdateKompatibilitaet> entity)
        {
            entity.HasKey(e => e.Id)
                .HasName("PK_tblFirmwareupdateKompatibilitaeten");

            // No IsUnique call is made, so several rows may share the same system, type and
            // iteration triple.
            entity.HasIndex(e => new { e.HwVersionSystemId, e.HwVersionTypId, e.HwVersionIteration })
                .HasDatabaseName("IX_tblFirmwareupdateKompatibiltaeten_hw_version_system_id_typ_id_iteration");
        }
    }
}
