/*
 * Entity Framework Core migration for the AvDbContext schema that adds the licence table
 * tblAvLizenzen. Up creates the table with an identity key, a module number, licence text,
 * initials and nullable audit columns, then puts a unique index on the module number. Down removes
 * the table again. BuildTargetModel takes the model this migration targets from the context's
 * model snapshot.
 */
namespace blueControlAPI.Migrations.AvDb
{
    using System;
    using Microsoft.EntityFrameworkCore.Migrations;

    /// <summary>
    /// EF Core orders migrations by this id and records it in its history table once the migration
    /// is applied.
    /// </summary>
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContextAttribute(typeof(blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext.AvDbContext))]
    [global::Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20211019065156_AddAvLizenzen")]
    public class AddAvLizenzen : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // id is a SQL Server identity column with seed 1 and increment 1, so new rows get 1,
            // 2, 3 and so on.
            migrationBuilder.CreateTable(
                name: "tblAvLizenzen",
                columns: table => new
                {
                    id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    modulnummer = table.Column<int>(type: "int", nullable: false),
                    lizenznummer = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    initialer = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    create_user_guid = table.Column<long>(type: "bigint", nullable: true),
                    create_time = table.Column<DateTime>(type: "datetime2", nullable: true),
                    edit_user_guid = table.Column<long>(type: "bigint", nullable: true),
                    edit_time = table.Column<DateTime>(type: "datetime2", nullable: true),
                    domain_guid = table.Column<long>(type: "bigint", nullable: true),
                    row_version = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tblAvLizenzen", x => x.id);
                });

            // Only one licence row can exist per module number, so an insert that repeats a
            // modulnummer fails.
            migrationBuilder.CreateIndex(
                name: "UQ_tblAvLizenzen_Modulnummer",
                table: "tblAvLizenzen",
                column: "modulnummer",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its index and every stored licence row.
            migrationBuilder.DropTable(
                name: "tblAvLizenzen");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            new AvDbContextModelSnapshot().BuildTargetModel(modelBuilder);
        }
    }
}
