/*
 * Builds the TAP request that resets a ComServer, pairing connection settings made from the given
 * ComServerConnection with the supplied password.
 */
using blueControlAPI.ComTask.Connection;
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.ComTask.Request.Factory;

public static class ComTaskTapRequestFactory
{
  public static WhComm.Tap.ResetComServerRequest MakeResetComServerRequest(ComServerConnection comServerConnection, string comServerPasswort)
  {
    var resetComServerRequest = new WhComm.Tap.ResetComServerRequest()
    {
      Connection = comServerConnection.MakeComServerConnection(),
      Password = comServerPasswort,
    };

    return resetComServerRequest;
  }
}
