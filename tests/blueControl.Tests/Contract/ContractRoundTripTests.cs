/*
 * Checks that the generated protobuf contract classes survive a trip through bytes and through
 * JSON. A SyncBxpRequest with a nested IP connection and the ReadNetworkConfig command is
 * serialized, parsed back, and compared field by field and as a whole. A SyncBxpResponse carrying
 * the error branch does the same. The JSON checks then show that property names and JSON names
 * come from different sources.
 */
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Connection;
using Google.Protobuf;
using Xunit;

namespace blueControl.Tests.Contract;

public class ContractRoundTripTests
{
    [Fact]
    public void SyncBxpRequestAndResponseSurviveBytesAndDescriptor()
    {
        // 2181038081 is above int.MaxValue, so the round trip also shows the field keeps its full
        // unsigned 32-bit value.
        var request = new SyncBxpRequest
        {
            BxpConnection = new BxpConnection
            {
                ExpectedLanbenex = 2181038081,
                ConnectionsToTry = { new BxpConnection.Types.Connection { ViaIp = new ConnectionViaIp { Host = "10.0.0.7", Port = 5055 } } },
            },
            SystemNumber = "A-4711",
            ReadNetworkConfig = new ReadNetworkConfigCommand(),
        };
        var readRequest = SyncBxpRequest.Parser.ParseFrom(request.ToByteArray());
        // Generated protobuf messages compare by value, so this one check covers every field,
        // including the repeated connection list.
        Assert.Equal(request, readRequest);
        Assert.Equal(2181038081u, readRequest.BxpConnection.ExpectedLanbenex);
        Assert.Equal("10.0.0.7", readRequest.BxpConnection.ConnectionsToTry[0].ViaIp.Host);
        Assert.Equal(5055u, readRequest.BxpConnection.ConnectionsToTry[0].ViaIp.Port);
        // Only one branch of the command oneof may be set; CommandCase tells which one survived
        // parsing.
        Assert.Equal(SyncBxpRequest.CommandOneofCase.ReadNetworkConfig, readRequest.CommandCase);

        // Setting NoDeviceFoundError selects the error's info branch, and Error itself selects the
        // response's result branch.
        var response = new SyncBxpResponse
        {
            Error = new ErrorResponse { Message = "no device", NoDeviceFoundError = new NoDeviceFoundError() },
        };
        var readResponse = SyncBxpResponse.Parser.ParseFrom(response.ToByteArray());
        Assert.Equal(SyncBxpResponse.ResultOneofCase.Error, readResponse.ResultCase);
        Assert.Equal("no device", readResponse.Error.Message);
        Assert.Equal(ErrorResponse.InfoOneofCase.NoDeviceFoundError, readResponse.Error.InfoCase);

        // The JSON form walks the descriptors of the contract files, so it only works when each
        // class is joined to its own entry of the descriptor data (field names as on the wire).
        var json = JsonFormatter.Default.Format(readRequest);
        Assert.Contains("\"systemNumber\": \"A-4711\"", json);
        // The JSON key is expectedWhuid, not the C# property name ExpectedLanbenex, because the
        // formatter takes names from the descriptor.
        Assert.Contains("\"expectedWhuid\": 2181038081", json);
        // Formatting and parsing back must give an equal message, including the nested oneof
        // branches.
        Assert.Equal(readResponse, new JsonParser(JsonParser.Settings.Default).Parse<SyncBxpResponse>(JsonFormatter.Default.Format(readResponse)));
    }
}
