/*
 * Creates the tblAnlagen table with an identity key, audit columns for the creating and changing
 * user and time, a required number and description, and an optional database name. It then seeds
 * one row with id 1 and adds unique indexes on number and database name. Down drops the whole
 * table, which removes the seed row and both indexes with it. Both directions do nothing when
 * given a null builder, and the target model comes from AvDbContextModelSnapshot.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;

#nullable disable

namespace blueControlAPI.Migrations.AvDb
{
    [DbContext(typeof(AvDbContext))]
    [Migration("20210303083056_AddAnlagenverwaltung")]
    public class AddAnlagenverwaltung : Migration
    {
        /// <summary>
        /// Steps run in order: table, then seed row, then indexes. When the unique indexes are
        /// built, the seed row's "DEMO" and "blueControl" are the only values in their columns, so
        /// index creation on a freshly created table meets no duplicates.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            if (migrationBuilder is null)
            {
                return;
            }

            migrationBuilder.CreateTable(
                name: "tblAnlagen",
                columns: table => new
                {
                    id = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    erstellt_benutzer_id = table.Column<long>(nullable: true),
                    erstellt = table.Column<DateTime>(nullable: true),
                    geaendert_benutzer_id = table.Column<long>(nullable: true),
                    geaendert = table.Column<DateTime>(nullable: true),
                    anlagennummer = table.Column<string>(nullable: false),
                    beschreibung = table.Column<string>(nullable: false),
                    datenbankname = table.Column<string>(nullable: true)
                },
                constraints: table => { table.PrimaryKey("PK_tblAnlagen", x => x.id); });

            // The empty description still satisfies the non-null beschreibung column. Both audit
            // user ids are 1, and both audit times share one UTC value.
            migrationBuilder.InsertData(
                table: "tblAnlagen",
                columns: new[] { "id", "anlagennummer", "beschreibung", "datenbankname", "erstellt", "erstellt_benutzer_id", "geaendert", "geaendert_benutzer_id" },
                values: new object[] { 1L, "DEMO", "", "blueControl", new DateTime(2020, 1, 1, 8, 0, 0, 0, DateTimeKind.Utc), 1L, new DateTime(2020, 1, 1, 8, 0, 0, 0, DateTimeKind.Utc), 1L });

            migrationBuilder.CreateIndex(
                name: "UQ_tblAnlagen_Anlagennummer",
                table: "tblAnlagen",
                column: "anlagennummer",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "UQ_tblAnlagen_Datenbankname",
                table: "tblAnlagen",
                column: "datenbankname",
                unique: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            if (migrationBuilder is null)
            {
                return;
            }

            migrationBuilder.DropTable(
                name: "tblAnlagen");
        }

        /// <summary>
        /// Delegates to the shared snapshot class, so this migration's target model is whatever
        /// that snapshot builds.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            new AvDbContextModelSnapshot().BuildTargetModel(modelBuilder);
        }
    }
}
