/*
 * Adds two nullable long columns, erstellt_datenbank_id and geaendert_datenbank_id, to tblAnlagen
 * and sets both to 1 for the row with id 1. Down drops the two columns again, discarding their
 * values. Each direction returns without changes on a null builder. The target model comes from
 * the same AvDbContextModelSnapshot used by the table-creating migration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;

#nullable disable

namespace blueControlAPI.Migrations.AvDb
{
    [DbContext(typeof(AvDbContext))]
    [Migration("20210304054942_AddAvAnlagenDatenbankId")]
    public class AddAvAnlagenDatenbankId : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            if (migrationBuilder is null)
            {
                return;
            }

            // Nullable, so existing rows get NULL and need no default value; only row 1 is filled
            // afterwards.
            migrationBuilder.AddColumn<long>(
                name: "erstellt_datenbank_id",
                table: "tblAnlagen",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "geaendert_datenbank_id",
                table: "tblAnlagen",
                nullable: true);

            // Must follow both AddColumn calls because it writes to the new columns. Every row
            // other than id 1 keeps NULL in both.
            migrationBuilder.UpdateData(
                table: "tblAnlagen",
                keyColumn: "id",
                keyValue: 1L,
                columns: new[] { "erstellt_datenbank_id", "geaendert_datenbank_id" },
                values: new object[] { 1L, 1L });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            if (migrationBuilder is null)
            {
                return;
            }

            migrationBuilder.DropColumn(
                name: "erstellt_datenbank_id",
                table: "tblAnlagen");

            migrationBuilder.DropColumn(
                name: "geaendert_datenbank_id",
                table: "tblAnlagen");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            new AvDbContextModelSnapshot().BuildTargetModel(modelBuilder);
        }
    }
}
