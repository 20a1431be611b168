/*
 * EF Core options extension that reports whether the context runs under unit tests.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace blueControlAPI.Datamodell.Interface;

public interface ITestExtension : IDbContextOptionsExtension
{
    bool IsUnitTest { get; }
}
