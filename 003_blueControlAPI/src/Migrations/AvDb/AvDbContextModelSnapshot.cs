/*
 * Describes the SQL Server schema that AvDbContext currently maps to, as Entity Framework Core
 * migration tooling records it. BuildModel registers three entities by type name, sets each one's
 * columns, identity key, key constraint name, unique indexes and table name, and seeds one row.
 * When a new migration is added, EF Core compares the live model against the model this snapshot
 * builds and then rewrites the snapshot. Each entity repeats the same nullable audit columns for
 * creation and change time, user id and database id.
 */
#nullable disable

using System;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace blueControlAPI.Migrations.AvDb;

/// <summary>
/// The attribute ties this snapshot to AvDbContext, so migration tooling for that context loads
/// this class and no other.
/// </summary>
[DbContext(typeof(AvDbContext))]
internal class AvDbContextModelSnapshot : ModelSnapshot
{
    /// <summary>
    /// Fills any ModelBuilder passed in from inside the assembly with exactly the snapshot's model
    /// by forwarding to BuildModel, and adds nothing of its own.
    /// </summary>
    internal void BuildTargetModel(ModelBuilder modelBuilder) => this.BuildModel(modelBuilder);

    protected override void BuildModel(ModelBuilder modelBuilder)
    {
        // 128 is SQL Server's limit on identifier length, and EF Core uses it when it generates or
        // shortens names for keys, indexes and constraints.
        modelBuilder
            .HasAnnotation("ProductVersion", "8.0.14")
            .HasAnnotation("Relational:MaxIdentifierLength", 128);

        // Makes IDENTITY the default value-generation strategy for keys in this model, so the
        // database assigns the numbers unless a value is supplied explicitly.
        SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

        // Entities are registered by type-name string rather than by CLR type, so the snapshot
        // keeps compiling even if the class is later renamed or reshaped.
        modelBuilder.Entity("blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.Anlage", b =>
        {
            b.Property<long>("Id")
                .ValueGeneratedOnAdd()
                .HasColumnType("bigint")
                .HasColumnName("id");

            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<long>("Id"));

            // The length is 450 rather than max because the column is indexed: 450 characters × 2
            // bytes per nvarchar character = 900 bytes, which is SQL Server's index key size
            // limit.
            b.Property<string>("Anlagennummer")
                .IsRequired()
                .HasColumnType("nvarchar(450)")
                .HasColumnName("anlagennummer");

            b.Property<string>("Beschreibung")
                .HasColumnType("nvarchar(max)")
                .HasColumnName("beschreibung");

            b.Property<string>("Datenbankname")
                .IsRequired()
                .HasColumnType("nvarchar(450)")
                .HasColumnName("datenbankname");

            // This column is required but unbounded, so it cannot be indexed; it carries no index.
            b.Property<string>("DbKey")
                .IsRequired()
                .HasColumnType("nvarchar(max)")
                .HasColumnName("db_key");

            // A non-nullable int needs no IsRequired call, because the value type alone makes the
            // column NOT NULL.
            b.Property<int>("DbKeyEncryption")
                .HasColumnType("int")
                .HasColumnName("dbkeyencryption");

            b.Property<byte[]>("DbKeySalt")
                .IsRequired()
                .HasColumnType("varbinary(max)")
                .HasColumnName("db_key_salt");

            b.Property<bool>("DbKeyStoreInitialized")
                .HasColumnType("bit")
                .HasColumnName("db_key_store_initialized");

            // All six audit columns are nullable, so rows inserted without them are still valid.
            b.Property<DateTime?>("Erstellt")
                .HasColumnType("datetime2")
                .HasColumnName("erstellt");

            b.Property<long?>("ErstelltBenutzerId")
                .HasColumnType("bigint")
                .HasColumnName("erstellt_benutzer_id");

            b.Property<long?>("ErstelltDatenbankId")
                .HasColumnType("bigint")
                .HasColumnName("erstellt_datenbank_id");

            b.Property<DateTime?>("Geaendert")
                .HasColumnType("datetime2")
                .HasColumnName("geaendert");

            b.Property<long?>("GeaendertBenutzerId")
                .HasColumnType("bigint")
                .HasColumnName("geaendert_benutzer_id");

            b.Property<long?>("GeaendertDatenbankId")
                .HasColumnType("bigint")
                .HasColumnName("geaendert_datenbank_id");

            b.Property<bool>("IsDbEncrypted")
                .HasColumnType("bit")
                .HasColumnName("is_db_encrypted");

            b.Property<long>("TpmHandleId")
                .HasColumnType("bigint")
                .HasColumnName("tpm_handle_id");

            b.HasKey("Id")
                .HasName("PK_tblAnlagen");

            // Because Anlagennummer is required and unique, a second row with the same value is
            // rejected by the database at insert or update time.
            b.HasIndex("Anlagennummer")
                .IsUnique()
                .HasDatabaseName("UQ_tblAnlagen_Anlagennummer");

            // Datenbankname is held to the same rule as Anlagennummer: required, at most 450
            // characters, and unique.
            b.HasIndex("Datenbankname")
                .IsUnique()
                .HasDatabaseName("UQ_tblAnlagen_Datenbankname");

            b.ToTable("tblAnlagen");

            // Seed rows must state their key explicitly, here Id = 1, because EF Core uses the key
            // to tell later migrations whether to update or delete the seeded row. On SQL Server,
            // inserting that key into an identity column is done with IDENTITY_INSERT. DbKeySalt
            // receives a one-element array so that the required varbinary column is not null.
            b.HasData(
                new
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

        // AnlageId and BenutzerId are plain bigint columns with no relationship or index
        // configured here, so the database does not check that they refer to existing rows, and it
        // allows the same pair more than once.
        modelBuilder.Entity("blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.AnlagenBenutzer", b =>
        {
            b.Property<long>("Id")
                .ValueGeneratedOnAdd()
                .HasColumnType("bigint")
                .HasColumnName("id");

            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<long>("Id"));

            b.Property<long>("AnlageId")
                .HasColumnType("bigint")
                .HasColumnName("anlage_id");

            b.Property<long>("BenutzerId")
                .HasColumnType("bigint")
                .HasColumnName("benutzer_id");

            b.Property<string>("DbKey")
                .IsRequired()
                .HasColumnType("nvarchar(max)")
                .HasColumnName("db_key");

            b.Property<byte[]>("DbKeySalt")
                .IsRequired()
                .HasColumnType("varbinary(max)")
                .HasColumnName("db_key_salt");

            b.Property<DateTime?>("Erstellt")
                .HasColumnType("datetime2")
                .HasColumnName("erstellt");

            b.Property<long?>("ErstelltBenutzerId")
                .HasColumnType("bigint")
                .HasColumnName("erstellt_benutzer_id");

            b.Property<long?>("ErstelltDatenbankId")
                .HasColumnType("bigint")
                .HasColumnName("erstellt_datenbank_id");

            b.Property<DateTime?>("Geaendert")
                .HasColumnType("datetime2")
                .HasColumnName("geaendert");

            b.Property<long?>("GeaendertBenutzerId")
                .HasColumnType("bigint")
                .HasColumnName("geaendert_benutzer_id");

            b.Property<long?>("GeaendertDatenbankId")
                .HasColumnType("bigint")
                .HasColumnName("geaendert_datenbank_id");

            // The key constraint name is set explicitly and does not depend on the table name
            // given below.
            b.HasKey("Id")
                .HasName("PK_tblAnlageBenutzer");

            b.ToTable("tblAnlagenbenutzer");
        });

        modelBuilder.Entity("blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.AvLizenz", b =>
        {
            b.Property<long>("Id")
                .ValueGeneratedOnAdd()
                .HasColumnType("bigint")
                .HasColumnName("id");

            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<long>("Id"));

            b.Property<DateTime?>("Erstellt")
                .HasColumnType("datetime2")
                .HasColumnName("erstellt");

            b.Property<long?>("ErstelltBenutzerId")
                .HasColumnType("bigint")
                .HasColumnName("erstellt_benutzer_id");

            b.Property<long?>("ErstelltDatenbankId")
                .HasColumnType("bigint")
                .HasColumnName("erstellt_datenbank_id");

            b.Property<DateTime?>("Geaendert")
                .HasColumnType("datetime2")
                .HasColumnName("geaendert");

            b.Property<long?>("GeaendertBenutzerId")
                .HasColumnType("bigint")
                .HasColumnName("geaendert_benutzer_id");

            b.Property<long?>("GeaendertDatenbankId")
                .HasColumnType("bigint")
                .HasColumnName("geaendert_datenbank_id");

            // InitVector and Lizenzkey have no IsRequired call, so both columns accept null.
            b.Property<string>("InitVector")
                .HasColumnType("nvarchar(max)")
                .HasColumnName("init_vector");

            b.Property<string>("Lizenzkey")
                .HasColumnType("nvarchar(max)")
                .HasColumnName("lizenzkey");

            b.Property<int>("Modulnummer")
                .HasColumnType("int")
                .HasColumnName("modulnummer");

            b.HasKey("Id")
                .HasName("PK_tblAvLizenzen");

            // The unique index on Modulnummer lets each module number appear in at most one
            // license row.
            b.HasIndex("Modulnummer")
                .IsUnique()
                .HasDatabaseName("UQ_tblAvLizenzen_Modulnummer");

            b.ToTable("tblAvLizenzen");
        });
    }
}
