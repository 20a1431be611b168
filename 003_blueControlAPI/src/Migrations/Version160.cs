#pragma warning disable CA1861 
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CS8981

#pragma warning restore CS8981

namespace blueControlAPI.Migrations
{
    /// <inheritdoc />
    public partial class Version160 : Migration
    {
    }
}
