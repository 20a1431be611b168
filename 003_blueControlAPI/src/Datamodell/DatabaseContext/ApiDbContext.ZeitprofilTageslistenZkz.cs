/*
 * Extends the partial Entity Framework Core context with two entity sets that are queried and
 * saved through it.
 */
using blueControlAPI.Datamodell.DbModell;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DatabaseContext;

public sealed partial class ApiDbContext:DbContext
{
    public DbSet<ZeitprofilTagesliste> ZeitprofilTageslisten { get; set; }
    public DbSet<Zkz> Zkz { get; set; }
}
