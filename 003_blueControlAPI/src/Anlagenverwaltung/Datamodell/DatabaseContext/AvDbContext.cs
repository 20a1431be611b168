/*
 * Entity Framework Core context for the administration tables: Anlagen, licences and per-user
 * Anlage entries. OnModelCreating turns off cascading deletes, sets identity columns and unique
 * indexes, and seeds one DEMO Anlage. Callers save through the overloads that take a principal.
 * Before the base save runs, these stamp creation and change audit fields on added and modified
 * BasicAvAdminModell entries.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext
{
    /// <summary>
    /// Datenbankcontext für die Verwaltungstabellen der blueControlV.
    /// </summary>
    public sealed class AvDbContext : DbContext
    {
        /// <summary>
        /// Source of the save timestamp; one UTC value is read per save and shared by every entry
        /// stamped in it.
        /// </summary>
        private readonly TimeProvider _timeProvider;

        public AvDbContext(DbContextOptions<AvDbContext> options, TimeProvider timeProvider) : base(options)
        {
            _timeProvider = timeProvider;
        }

        public DbSet<Anlage> Anlagen { get; set; }

        public DbSet<AvLizenz> Lizenzen { get; set; }

        public DbSet<AnlagenBenutzer> Benutzer { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Einstellen, dass bei Löschen keine Aktionen ausgeführt werden.
            foreach (var relationship in modelBuilder.Model.GetEntityTypes().SelectMany(e => e.GetForeignKeys()))
            {
                // With Restrict, deleting a parent that still has dependent rows fails instead of
                // removing them.
                relationship.DeleteBehavior = DeleteBehavior.Restrict;
            }

            // Model-wide default for identity keys: values start at 1 and step by 1.
            modelBuilder.UseIdentityColumns(1, 1);

            // Die Anlagennummer und der Datenbankname als EF-Index festlegen, um zu verhindern, dass diese doppelt vergeben werden.
            modelBuilder.Entity<Anlage>(
                entity =>
                {
                    entity.HasKey(e => e.Id).HasName("PK_tblAnlagen");
                    // These unique indexes make saving a second Anlage with the same number or
                    // database name fail.
                    entity.HasIndex(e => e.Anlagennummer).HasDatabaseName("UQ_tblAnlagen_Anlagennummer").IsUnique();
                    entity.HasIndex(e => e.Datenbankname).HasDatabaseName("UQ_tblAnlagen_Datenbankname").IsUnique();
                }
            );

            modelBuilder.Entity<AvLizenz>(
                entity =>
                {
                    entity.HasKey(e => e.Id).HasName("PK_tblAvLizenzen");
                    // At most one licence row can exist per module number.
                    entity.HasIndex(e => e.Modulnummer).HasDatabaseName("UQ_tblAvLizenzen_Modulnummer").IsUnique();

                    // The enum is stored as its integer value.
                    entity.Property(e => e.Modulnummer)
                        .HasConversion<int>();
                }
            );

            modelBuilder.Entity<AnlagenBenutzer>(
                entity =>
                {
                    entity.HasKey(e => e.Id).HasName("PK_tblAnlageBenutzer");
                }
            );
            // Grundwerte anlegen
            var timeNow = new DateTime(2020, 1, 1, 8, 0, 0, DateTimeKind.Utc);
            
            // HasData needs an explicit Id and constant values, so the fixed timestamp keeps the
            // seeded row the same between migrations; its audit ids are set by hand because
            // seeding does not go through SaveChanges.
            modelBuilder.Entity<Anlage>().HasData(new Anlage
            {
                Id = 1, Anlagennummer = "DEMO", Datenbankname = "blueControl", Beschreibung = "", ErstelltBenutzerId = 1, ErstelltDatenbankId = 1, Erstellt = timeNow, GeaendertBenutzerId = 1, GeaendertDatenbankId = 1, Geaendert = timeNow
            });
        }

        /// <summary>
        /// Speichern der Änderungen, die am DbContext vorgenommen wurden.
        /// </summary>
        /// <returns>Anzahl der Datensätze, die geändert wurden.</returns>
        public int SaveChanges(IBlueControlPrincipal principal)
        {
            // Audit fields are set on the tracked entries first, so base.SaveChanges writes them
            // in the same save.
            EnrichWithUserAndDateInformations(principal.UserId, principal.AnlageId);
            return base.SaveChanges();
        }

        public async Task<int> SaveChangesAsync(IBlueControlPrincipal principal, CancellationToken cancellationToken = default)
        {
            EnrichWithUserAndDateInformations(principal.UserId, principal.AnlageId);
            return await base.SaveChangesAsync(cancellationToken);
        }

        /// <summary>
        /// datenbankId receives the principal's AnlageId and is written to the ErstelltDatenbankId
        /// and GeaendertDatenbankId columns.
        /// </summary>
        private void EnrichWithUserAndDateInformations(long userId, long datenbankId)
        {
            var now = _timeProvider.GetUtcNow().UtcDateTime;

            // Only tracked entities that derive from BasicAvAdminModell are stamped.
            var entries = ChangeTracker.Entries<BasicAvAdminModell>();

            foreach (var entityEntry in entries)
            {
                switch (entityEntry.State)
                {
                    case EntityState.Modified:
                        // Modified entries keep their creation fields and go on to the change
                        // stamp below.
                        break;
                    case EntityState.Added:
                        // Added entries get creation and change fields with the same values, so
                        // Erstellt equals Geaendert after the first save.
                        entityEntry.Property(e => e.Erstellt).CurrentValue = now;
                        entityEntry.Property(e => e.ErstelltBenutzerId).CurrentValue = userId;
                        entityEntry.Property(e => e.ErstelltDatenbankId).CurrentValue = datenbankId;
                        break;
                    default:
                        // Unchanged, Deleted and Detached entries are skipped, including the
                        // change stamp.
                        continue;
                }

                entityEntry.Property(e => e.Geaendert).CurrentValue = now;
                entityEntry.Property(e => e.GeaendertBenutzerId).CurrentValue = userId;
                entityEntry.Property(e => e.GeaendertDatenbankId).CurrentValue = datenbankId;
            }
        }
    }
}
