/*
 * Declares the manager's logging methods for responses to local VN-commands through the
 * LoggerMessage source generator of Microsoft.Extensions.Logging, which generates the bodies of
 * these partial methods at compile time.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <inheritdoc cref="IVnBefehleLocalManager"/>
    public sealed partial class VnBefehleLocalManager : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
    {
        /// <summary>
        /// The parameter order differs from the order of the placeholders, which is harmless
        /// because the generator binds placeholders to parameters by name, so transactionId fills
        /// the first placeholder.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Error, Message = "Received response for local VN-command with transaction-id {transactionId} from unknown transponder {lanbenex} for door-component {componentId} with result {resultType}")]
        private partial void LogResponseLocalCommandFromUnknownTransponder(uint lanbenex, uint transactionId, uint componentId, string resultType);

        /// <summary>
        /// The exception parameter has no placeholder, so the generator attaches it to the log
        /// entry as its exception rather than formatting it into the text.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Warning, Message = "Received unparsable success-response for local VN-command with transaction-id {transactionId} and command-code {commandCode} from transponder {lanbenex}: {data}")]
        private partial void LogUnparsableResponseLocalCommand(System.Exception exception, uint lanbenex, uint transactionId, uint commandCode, byte[]? data);

        /// <summary>
        /// Unlike the unparsable case, no exception is passed here.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Warning, Message = "Received success-response for local VN-command with transaction-id {transactionId} from transponder {lanbenex}, that was longer then expected for {commandCode}: {data}")]
        private partial void LogTooLongResponseLocalCommand(uint lanbenex, uint transactionId, uint commandCode, byte[]? data);
    }
}
