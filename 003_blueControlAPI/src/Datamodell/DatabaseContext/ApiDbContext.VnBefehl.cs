/*
 * Registers value converters, so that VnBefehl.Command and VnBefehlLocalIdentmedium.ResponseData
 * are stored through the door command converter and the door response converter.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Converter;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DatabaseContext;

public sealed partial class ApiDbContext
{
    static partial void VnBefehlDefinition(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<VnBefehl>().Property(e => e.Command).HasConversion<IApiDoorCmdDataConverter>();
        modelBuilder.Entity<VnBefehlLocalIdentmedium>().Property(e => e.ResponseData).HasConversion<IApiDoorRespDataConverter>();
    }
}
