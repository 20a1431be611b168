using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace blueControlAPI.Migrations
{
    /// <inheritdoc />
    public partial class CurrentSnapshot : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder) => Console.Error.WriteLine("Die Datenänderungen von CurrentSnapshot können nicht zurückgenommen werden; bitte einen älteren Stand auschecken und dort die passende Migration skripten.");
    }
}
