using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using blueControlAPI.Datamodell.DatabaseContext;

#nullable disable

namespace blueControlAPI.Migrations
{
    internal partial class ApiDbContextModelSnapshot : ModelSnapshot
    {
    }
}
