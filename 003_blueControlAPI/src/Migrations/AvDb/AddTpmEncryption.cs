/*
 * Schema migration for the AvDbContext database that adds two non-nullable columns,
 * db_key_store_initialized (bit) and tpm_handle_id (bigint), to tblAnlagen. Up adds both columns
 * with defaults of false and 0 so that rows already in the table receive values, then writes those
 * same values into the seed row with id 1. Down drops both columns again, and whatever they held
 * is lost. BuildTargetModel describes the model as it stands once the migration has run, covering
 * tblAnlagen, tblAnlagenbenutzer and tblAvLizenzen, and Entity Framework reads it as this
 * migration's target model.
 */
using System;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace blueControlAPI.Migrations.AvDb
{
    /// <summary>
    /// The DbContext attribute binds this migration to AvDbContext, and the Migration attribute
    /// gives the id that the tooling sorts to place it among that context's other migrations.
    /// </summary>
    [DbContext(typeof(AvDbContext))]
    [Migration("20240513115421_AddTpmEncryption")]
    public class AddTpmEncryption : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so SQL Server needs a default to fill the rows already in
            // tblAnlagen; without it, adding the column to a non-empty table fails, and with it
            // every existing row starts as false.
            migrationBuilder.AddColumn<bool>(
                name: "db_key_store_initialized",
                table: "tblAnlagen",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // This uses the same pattern as db_key_store_initialized, so existing rows get 0;
            // bigint matches the long property TpmHandleId in the target model below.
            migrationBuilder.AddColumn<long>(
                name: "tpm_handle_id",
                table: "tblAnlagen",
                type: "bigint",
                nullable: false,
                defaultValue: 0L);

            // Update the existing seed row (id=1) to initialise the new columns
            migrationBuilder.UpdateData(
                table: "tblAnlagen",
                keyColumn: "id",
                keyValue: 1L,
                columns: new[] { "db_key_store_initialized", "tpm_handle_id" },
                values: new object[] { false, 0L });
        }

        /// <summary>
        /// Down has no step that undoes the UpdateData in Up, because the only columns that step
        /// wrote are the ones removed here; the seed row keeps all its other values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "db_key_store_initialized",
                table: "tblAnlagen");

            // The two drops can run in either order, since neither column belongs to the key or to
            // any index in the target model.
            migrationBuilder.DropColumn(
                name: "tpm_handle_id",
                table: "tblAnlagen");
        }

        /// <summary>
        /// Nothing here changes the database, which only Up and Down touch; editing this model
        /// without matching Up would make later model comparisons disagree with the real schema.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // A maximum identifier length of 128 matches the SQL Server limit on names of tables,
            // columns, keys and indexes.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // This sets identity columns as the model-wide default, and each Id property below
            // also calls UseIdentityColumn, so ids come from the database on insert.
            modelBuilder.UseIdentityColumns();

            // Anlagennummer and Datenbankname are nvarchar(450) rather than max because each
            // carries a unique index; at 2 bytes per character, 450 characters make 900 bytes,
            // which fits the SQL Server index key limit that nvarchar(max) columns cannot meet.
            modelBuilder.Entity("blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.Anlage", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("id")
                    .HasColumnType("bigint")
                    .UseIdentityColumn();

                b.Property<string>("Anlagennummer")
                    .IsRequired()
                    .HasColumnName("anlagennummer")
                    .HasColumnType("nvarchar(450)");

                b.Property<string>("Beschreibung")
                    .HasColumnName("beschreibung")
                    .HasColumnType("nvarchar(max)");

                b.Property<string>("Datenbankname")
                    .IsRequired()
                    .HasColumnName("datenbankname")
                    .HasColumnType("nvarchar(450)");

                b.Property<string>("DbKey")
                    .IsRequired()
                    .HasColumnName("db_key")
                    .HasColumnType("nvarchar(max)");

                // DbKeyEncryption is a non-nullable int, so it is required even without
                // IsRequired; only the reference-typed DbKey and DbKeySalt need that call.
                b.Property<int>("DbKeyEncryption")
                    .HasColumnName("dbkeyencryption")
                    .HasColumnType("int");

                b.Property<byte[]>("DbKeySalt")
                    .IsRequired()
                    .HasColumnName("db_key_salt")
                    .HasColumnType("varbinary(max)");

                // DbKeyStoreInitialized and TpmHandleId are the two properties this migration
                // adds, and their column names and types have to equal the ones Up creates.
                b.Property<bool>("DbKeyStoreInitialized")
                    .HasColumnName("db_key_store_initialized")
                    .HasColumnType("bit");

                // All six audit columns, the created and changed timestamps plus their user and
                // database ids, are nullable, so rows may lack them.
                b.Property<DateTime?>("Erstellt")
                    .HasColumnName("erstellt")
                    .HasColumnType("datetime2");

                b.Property<long?>("ErstelltBenutzerId")
                    .HasColumnName("erstellt_benutzer_id")
                    .HasColumnType("bigint");

                b.Property<long?>("ErstelltDatenbankId")
                    .HasColumnName("erstellt_datenbank_id")
                    .HasColumnType("bigint");

                b.Property<DateTime?>("Geaendert")
                    .HasColumnName("geaendert")
                    .HasColumnType("datetime2");

                b.Property<long?>("GeaendertBenutzerId")
                    .HasColumnName("geaendert_benutzer_id")
                    .HasColumnType("bigint");

                b.Property<long?>("GeaendertDatenbankId")
                    .HasColumnName("geaendert_datenbank_id")
                    .HasColumnType("bigint");

                b.Property<bool>("IsDbEncrypted")
                    .HasColumnName("is_db_encrypted")
                    .HasColumnType("bit");

                b.Property<long>("TpmHandleId")
                    .HasColumnName("tpm_handle_id")
                    .HasColumnType("bigint");

                b.HasKey("Id")
                    .HasName("PK_tblAnlagen");

                // These two unique indexes make an insert or update fail when a second row would
                // repeat an Anlagennummer or a Datenbankname.
                b.HasIndex("Anlagennummer")
                    .IsUnique()
                    .HasDatabaseName("UQ_tblAnlagen_Anlagennummer");

                b.HasIndex("Datenbankname")
                    .IsUnique()
                    .HasDatabaseName("UQ_tblAnlagen_Datenbankname");

                b.ToTable("tblAnlagen");

                // This is the seed row that Up updates: its DbKeyStoreInitialized false and
                // TpmHandleId 0 are exactly the values written there, and every value is a
                // constant, so the seed data does not change from one model build to the next.
                b.HasData(new
                {
                    Id = 1L,
                    Anlagennummer = "DEMO",
                    Beschreibung = "",
                    Datenbankname = "blueControl",
                    DbKey = "",
                    DbKeyEncryption = 0,
                    DbKeySalt = new byte[1],
                    DbKeyStoreInitialized = false,
                    Erstellt = new DateTime(2020, 1, 1, 8, 0, 0, 0, DateTimeKind.Utc),
                    ErstelltBenutzerId = 1L,
                    ErstelltDatenbankId = 1L,
                    Geaendert = new DateTime(2020, 1, 1, 8, 0, 0, 0, DateTimeKind.Utc),
                    GeaendertBenutzerId = 1L,
                    GeaendertDatenbankId = 1L,
                    IsDbEncrypted = false,
                    TpmHandleId = 0L
                });
            });

            // AnlageId and BenutzerId are plain bigint columns here, with no foreign key,
            // relationship or index declared on them, so this model does not stop a row from
            // naming an id that does not exist.
            modelBuilder.Entity("blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.AnlagenBenutzer", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("id")
                    .HasColumnType("bigint")
                    .UseIdentityColumn();

                b.Property<long>("AnlageId")
                    .HasColumnName("anlage_id")
                    .HasColumnType("bigint");

                b.Property<long>("BenutzerId")
                    .HasColumnName("benutzer_id")
                    .HasColumnType("bigint");

                // DbKey and DbKeySalt are required for each user row, just as they are for Anlage,
                // while the audit columns below stay nullable.
                b.Property<string>("DbKey")
                    .IsRequired()
                    .HasColumnName("db_key")
                    .HasColumnType("nvarchar(max)");

                b.Property<byte[]>("DbKeySalt")
                    .IsRequired()
                    .HasColumnName("db_key_salt")
                    .HasColumnType("varbinary(max)");

                b.Property<DateTime?>("Erstellt")
                    .HasColumnName("erstellt")
                    .HasColumnType("datetime2");

                b.Property<long?>("ErstelltBenutzerId")
                    .HasColumnName("erstellt_benutzer_id")
                    .HasColumnType("bigint");

                b.Property<long?>("ErstelltDatenbankId")
                    .HasColumnName("erstellt_datenbank_id")
                    .HasColumnType("bigint");

                b.Property<DateTime?>("Geaendert")
                    .HasColumnName("geaendert")
                    .HasColumnType("datetime2");

                b.Property<long?>("GeaendertBenutzerId")
                    .HasColumnName("geaendert_benutzer_id")
                    .HasColumnType("bigint");

                b.Property<long?>("GeaendertDatenbankId")
                    .HasColumnName("geaendert_datenbank_id")
                    .HasColumnType("bigint");

                b.HasKey("Id")
                    .HasName("PK_tblAnlageBenutzer");

                b.ToTable("tblAnlagenbenutzer");
            });

            // Only Modulnummer is indexed, and the index is unique, so the table holds at most one
            // licence row per module number; InitVector and Lizenzkey are nullable strings.
            modelBuilder.Entity("blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.AvLizenz", b =>
            {
                b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("id")
                    .HasColumnType("bigint")
                    .UseIdentityColumn();

                b.Property<DateTime?>("Erstellt")
                    .HasColumnName("erstellt")
                    .HasColumnType("datetime2");

                b.Property<long?>("ErstelltBenutzerId")
                    .HasColumnName("erstellt_benutzer_id")
                    .HasColumnType("bigint");

                b.Property<long?>("ErstelltDatenbankId")
                    .HasColumnName("erstellt_datenbank_id")
                    .HasColumnType("bigint");

                b.Property<DateTime?>("Geaendert")
                    .HasColumnName("geaendert")
                    .HasColumnType("datetime2");

                b.Property<long?>("GeaendertBenutzerId")
                    .HasColumnName("geaendert_benutzer_id")
                    .HasColumnType("bigint");

                b.Property<long?>("GeaendertDatenbankId")
                    .HasColumnName("geaendert_datenbank_id")
                    .HasColumnType("bigint");

                b.Property<string>("InitVector")
                    .HasColumnName("init_vector")
                    .HasColumnType("nvarchar(max)");

                b.Property<string>("Lizenzkey")
                    .HasColumnName("lizenzkey")
                    .HasColumnType("nvarchar(max)");

                b.Property<int>("Modulnummer")
                    .HasColumnName("modulnummer")
                    .HasColumnType("int");

                // Each of the three entities names its primary key explicitly, so the key's name
                // in the database does not depend on Entity Framework naming conventions.
                b.HasKey("Id")
                    .HasName("PK_tblAvLizenzen");

                b.HasIndex("Modulnummer")
                    .IsUnique()
                    .HasDatabaseName("UQ_tblAvLizenzen_Modulnummer");

                b.ToTable("tblAvLizenzen");
            });
        }
    }
}
