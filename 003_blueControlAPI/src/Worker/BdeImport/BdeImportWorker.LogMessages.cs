/*
 * Declares source-generated logging methods and a small filtering helper for the BDE import
 * worker. Each attribute pairs a level with a message template whose placeholders bind to the
 * method's parameters, and the logging framework's generator supplies the method bodies. Several
 * entries report chunk index, chunk count and chunk size for batched import steps. The helper
 * filters a collection in place and reports how many items it dropped.
 */
using blueControlAPI.Helper;
using blueControlAPI.Interface.Worker;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker.BdeImport
{
    public partial class BdeImportWorker : IBdeImportWorker
    {
        /// <summary>
        /// CallerMemberName makes the compiler pass the calling method's name, so callers leave the
        /// argument out; passing one explicitly overrides it.
        /// </summary>
        [LoggerMessage(LogLevel.Information, "End {methodname}")]
        private partial void LogEndMethod([System.Runtime.CompilerServices.CallerMemberName] string methodname = "");

        /// <summary>
        /// Logged at Warning, unlike the informational entries, when a record of the given type has
        /// no UID.
        /// </summary>
        [LoggerMessage(LogLevel.Warning, "Method: {methodname}. {type} hat keine UID - Id: {id}")]
        private partial void LogKeineId(string type, long id, [System.Runtime.CompilerServices.CallerMemberName] string methodname = "");

        [LoggerMessage(LogLevel.Information, "Begin adding {importdatatype}")]
        private partial void LogBeginAdding(string importdatatype = "");

        [LoggerMessage(LogLevel.Information, "Method: {methodname}. End adding {importdetails}")]
        private partial void LogEndAdding(string importdetails = "", [System.Runtime.CompilerServices.CallerMemberName] string methodname = "");

        /// <summary>
        /// Writes the full list of component ids for the chunk into the message.
        /// </summary>
        [LoggerMessage(LogLevel.Information, "Start adding tuerkomponenten chunk {chunkindex} of {totalchunks} (size {chunksize}) - Ids: {komponentenIds}")]
        private partial void LogTuerkomponenten(int chunkindex, int totalchunks, int chunksize, List<int> komponentenIds);

        [LoggerMessage(LogLevel.Information, "Person added - Id: {id}")]
        private partial void LogPerson(long id);

        [LoggerMessage(LogLevel.Information, "Tür added - Id: {id}")]
        private partial void LogTuer(long id);

        /// <summary>
        /// Placeholders bind by parameter name, not position, so this parameter order can differ
        /// from the template's order.
        /// </summary>
        [LoggerMessage(LogLevel.Information, "Berechtigungsgruppe added - Id: {id} - BdeGroupId: {bdeGroupId} - WhSchliessmedienId: {whSchliessmedienId}")]
        private partial void LogBerechtigungsgruppeIdentmedium(int whSchliessmedienId, int bdeGroupId, long id);

        [LoggerMessage(LogLevel.Information, "Berechtigungsgruppe added - Id: {id} - BdeGroupId: {bdeGroupId}")]
        private partial void LogBerechtigungsgruppe(int bdeGroupId, long id);

        /// <summary>
        /// The trailing Exception has no placeholder, so it is attached to the entry as its
        /// exception; the nullable values let partly filled records still be logged.
        /// </summary>
        [LoggerMessage(LogLevel.Warning, "Konnte Berechtigung {berechtigungsart} ({sperrstatus}) zwischen Gruppenbaustein mit DB-Id {gruppenbausteinid}, Gruppe mit DB-Id {gruppenid}, Identmedium mit DB-Id {schliessmediumid}, und Aktor mit DB-Id {aktorid} nicht speichern")]
        private partial void LogBerechtigungSpeichernFehler(BerechtigungsArt? berechtigungsart, BerechtigungsSperrStatus? sperrstatus, long? gruppenbausteinid, long? gruppenid, long? schliessmediumid, long? aktorid, Exception exception);

        [LoggerMessage(LogLevel.Information, "Start adding identmedien chunk {chunkindex} of {totalchunks} (size {chunksize}) - Ids: {whSchliessmedienIds}")]
        private partial void LogIdentmedienChunks(int chunkindex, int totalchunks, int chunksize, List<int> whSchliessmedienIds);

        [LoggerMessage(LogLevel.Information, "Start adding door components to authorization groups chunk {chunkindex} of {totalchunks} (size {chunksize})")]
        private partial void LogDoorComponentToGroupChunks(int chunkindex, int totalchunks, int chunksize);

        [LoggerMessage(LogLevel.Information, "Start adding identmedia to authorization groups chunk {chunkindex} of {totalchunks} (size {chunksize})")]
        private partial void LogIdentmediumToGroupChunks(int chunkindex, int totalchunks, int chunksize);

        [LoggerMessage(LogLevel.Information, "Start activating access-functionality on virtual-network-hubs chunk {chunkindex} of {totalchunks} (size {chunksize})")]
        private partial void LogTapsToActivateZugriffChunks(int chunkindex, int totalchunks, int chunksize);

        /// <summary>
        /// Keeps only items for which the predicate is true, replaces the caller's variable through
        /// the ref, and returns how many were removed.
        /// </summary>
        internal static int RemoveAllNotSatisfying<T>(ref IReadOnlyCollection<T> collection, Func<T, bool> predicate)
        {
            var oldCount = collection.Count;
            // An empty collection returns 0 and leaves the reference unchanged.
            if (oldCount < 1)
            {
                return 0;
            }

            // ToList materializes a new list; for 5 items with 2 passing, the variable then holds
            // 2 items and 3 is returned.
            collection = collection.Where(predicate).ToList();
            return oldCount - collection.Count;
        }
    }
}
