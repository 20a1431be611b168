/*
 * Adds four non-nullable columns to tblAnlagen and creates the tblAnlagenbenutzer table, then
 * rewrites two of the new columns on the tblAnlagen row whose id is 1. Entity Framework Core runs
 * Up when applying the migration and Down when reverting it. Down drops the new table and columns,
 * so any data written to them is lost on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;

#nullable disable

namespace blueControlAPI.Migrations.AvDb
{
    /// <summary>
    /// These attributes bind the migration to AvDbContext and give the ID under which Entity
    /// Framework records it as applied and orders it among the other migrations.
    /// </summary>
    [DbContext(typeof(AvDbContext))]
    [Migration("20221012125108_AnlageUmDbKeyUndAnlageBenutzerErweitert")]
    public class AnlageUmDbKeyUndAnlageBenutzerErweitert : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in tblAnlagen receive this default when
            // it is added.
            migrationBuilder.AddColumn<string>(
                name: "db_key",
                table: "tblAnlagen",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // Existing rows receive an empty byte array, because the column cannot hold null.
            migrationBuilder.AddColumn<byte[]>(
                name: "db_key_salt",
                table: "tblAnlagen",
                type: "varbinary(max)",
                nullable: false,
                defaultValue: new byte[] {  });

            // Existing rows receive 0 for this non-nullable integer column.
            migrationBuilder.AddColumn<int>(
                name: "dbkeyencryption",
                table: "tblAnlagen",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Existing rows are stored with false in this bit column.
            migrationBuilder.AddColumn<bool>(
                name: "is_db_encrypted",
                table: "tblAnlagen",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // The id column is a SQL Server identity starting at 1 and increasing by 1. The
            // constraints block declares only the primary key, so the tbl_ columns get no foreign
            // keys here.
            migrationBuilder.CreateTable(
                name: "tblAnlagenbenutzer",
                columns: table => new
                {
                    id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    intern_benutzername = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    benutzerkey_verschluesselt = table.Column<byte[]>(type: "varbinary(max)", nullable: false),
                    tbl_anlage = table.Column<long>(type: "bigint", nullable: false),
                    tbl_rolle = table.Column<long>(type: "bigint", nullable: false),
                    tbl_benutzer = table.Column<long>(type: "bigint", nullable: true),
                    erstellt_am = table.Column<DateTime>(type: "datetime2", nullable: true),
                    erstellt_von = table.Column<long>(type: "bigint", nullable: true),
                    geaendert_am = table.Column<DateTime>(type: "datetime2", nullable: true),
                    geaendert_von = table.Column<long>(type: "bigint", nullable: true),
                    tbl_mandant = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tblAnlageBenutzer", x => x.id);
                });

            // Overwrites both new key columns on the row whose id is 1 with the values listed,
            // replacing the defaults set above.
            migrationBuilder.UpdateData(
                table: "tblAnlagen",
                keyColumn: "id",
                keyValue: 1L,
                columns: new[] { "db_key", "db_key_salt" },
                values: new object[] { "", new byte[1] });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the new table first and then each column added to tblAnlagen, undoing every
            // schema change made in Up.
            migrationBuilder.DropTable(
                name: "tblAnlagenbenutzer");

            migrationBuilder.DropColumn(
                name: "db_key",
                table: "tblAnlagen");

            migrationBuilder.DropColumn(
                name: "db_key_salt",
                table: "tblAnlagen");

            migrationBuilder.DropColumn(
                name: "dbkeyencryption",
                table: "tblAnlagen");

            migrationBuilder.DropColumn(
                name: "is_db_encrypted",
                table: "tblAnlagen");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Delegates to the snapshot class, so the target model for this migration is whatever
            // AvDbContextModelSnapshot builds.
            new AvDbContextModelSnapshot().BuildTargetModel(modelBuilder);
        }
    }
}
