/*
 * Extends ComTaskZkzComponent by storing the network connection and MAC address for one component.
 * The id, lanbeNex and polling delay, which defaults to 500 milliseconds, go unchanged to the base
 * constructor.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.ComTask.Component;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.ComTask.Connection;
using System.Buffers.Text;

namespace blueControlAPI.ComTask.Component;

public class ComTaskZkzComponentWithNetworkConnection : ComTaskZkzComponent
{
    public ComTaskZkzComponentWithNetworkConnection(long id, long lanbeNex, NetworkConnection networkConnection, string macAddress, int readEventsPollingDelayMilliseconds = 500) : base(id, lanbeNex, readEventsPollingDelayMilliseconds)
    {
        this.NetworkConnection = networkConnection;
        this.MacAddress = macAddress;
    }

    /// <summary>
    /// Get-only, so the connection and MAC address are fixed at construction.
    /// </summary>
    public NetworkConnection NetworkConnection { get; }
    public string MacAddress { get; }
}
