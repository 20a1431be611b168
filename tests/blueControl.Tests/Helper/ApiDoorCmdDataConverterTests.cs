/*
 * Checks that one app-data write command, 32 bytes at byte offset 594, converts both to a local
 * transaction and to a stored command type of permanent-unlocking configuration, so the two
 * conversions agree.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using blueControlAPI.WhComm.Common;
using Xunit;

namespace blueControl.Tests.Helper;

public class ApiDoorCmdDataConverterTests
{
    [Fact]
    public void WriteOfTheWholePermanentUnlockingBlockIsStoredAsPermanentUnlocking()
    {
        var cmd = new MemoryIntern.WriteAppData.CmdData { ByteOffset = 594, Data = new byte[32] };

        Assert.Equal(LocalCVnTransaction.CommandOneofCase.ConfigurePermanentUnlocking, cmd.ConvertToLocalCVnTransaction().CommandCase);
        Assert.Equal(VnBefehlType.ConfigurePermanentUnlocking, cmd.ConvertToVnBefehlType());
    }
}
