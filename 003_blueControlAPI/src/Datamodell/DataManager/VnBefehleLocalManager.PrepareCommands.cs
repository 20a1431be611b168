/*
 * Turns a batch of transactions into door commands for local execution and records which
 * transactions each command serves. Each transaction is checked, its door component is loaded, and
 * exactly one command is generated for it. The list is then sorted, and neighbouring commands for
 * the same component are merged where their data continue each other or are already covered. Sizes
 * come from the ICommSchliessmedienWorker service, and any command above 255 raises an exception
 * naming its transactions. SortCommands must run before MergeCommands, because merging only
 * compares list neighbours.
 */
using System.Globalization;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryExtern;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.MemoryIntern;
using blueControlAPI.WhComm.Transponder;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager;

public sealed partial class VnBefehleLocalManager
    : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
{
    /// <summary>
    /// Returns one entry per command, each with its component, command, source transaction ids and
    /// computed size, plus a map of every input transaction by id, including transactions skipped
    /// because a still valid local command exists. Throws VnLocalCanNotConvertTransaction when a
    /// transaction has the wrong status, no component or no usable command.
    /// </summary>
    private async Task<(
        IReadOnlyList<(Tuerkomponente Komponente, IApiDoorCmdData Command, HashSet<long> TransactionIds, ushort CommandSize)> CommandDataWithTransactions,
        Dictionary<long, Transaktion> TransactionsById
    )> PrepareVnCommandsFromTransactionsAsync(
        IReadOnlyCollection<Transaktion> transactions,
        DateTime now)
    {
        var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        var transaktionenDatenWorker = new TransaktionenDatenWorker(ApiEnvironment.Mapper);
        // Before merging, every entry holds a set with exactly one transaction id; merging later
        // combines these sets.
        var commands = new List<(Tuerkomponente Komponente, IApiDoorCmdData Command, HashSet<long> TransactionIds)>(transactions.Count);
        var transactionsById = new Dictionary<long, Transaktion>(transactions.Count);

        foreach (var transaction in transactions)
        {
            // A transaction with Id 0 but a BerechtigungId gets the negated BerechtigungId as its
            // id, e.g. BerechtigungId 42 gives Id -42, so it has a key for the map and for the
            // command's id set.
            if (transaction is not null && transaction.Id == 0L && transaction.BerechtigungId is { } berechtigungId)
                transaction.Id = -berechtigungId;

            // Add throws if two transactions end up with the same id, e.g. two Id 0 transactions
            // with the same BerechtigungId.
            transactionsById.Add(transaction.Id, transaction);

            // The local command reference must be loaded before the check below reads its
            // ValidUntil and CommandStatus.
            await DbContext.EnsureReferenceLoadedAsync(transaction, t => t.VnBefehlLocal);
            // Only these three statuses may be converted; any other status aborts the whole batch,
            // not just this transaction.
            switch (transaction.Transaktionsstatus)
            {
                case TransaktionsStatus.Offen:
                case TransaktionsStatus.FreigegebenLokaleBefehle:
                case TransaktionsStatus.LokaleBefehleFehler:
                    break;
                default:
                    throw new VnLocalCanNotConvertTransaction(
                        transaction.Id.ToString(CultureInfo.InvariantCulture),
                        null);
            }

            // A local command that has not expired and has not finished (any status other than
            // Abgelaufen, Fehler or Erfolgreich) is still pending, so no new command is built for
            // this transaction.
            if (transaction.VnBefehlLocal is not null && transaction.VnBefehlLocal.ValidUntil > now)
            {
                switch (transaction.VnBefehlLocal.CommandStatus)
                {
                    case VnBefehlStatus.Abgelaufen:
                    case VnBefehlStatus.Fehler:
                    case VnBefehlStatus.Erfolgreich:
                        break;
                    default:
                        continue;
                }
            }

            // Loads Aktor first and then its Tuerkomponente, because the component is reached
            // through the actor.
            await DbContext.EnsureReferenceLoadedAsync(transaction, t => t.Aktor);
            if (transaction is not null && transaction.Aktor is not null)
                await DbContext.EnsureReferenceLoadedAsync(transaction.Aktor, a => a.Tuerkomponente);

            if (transaction?.Aktor?.Tuerkomponente is not { } tuerkomponente)
            {
                throw new VnLocalCanNotConvertTransaction(
                    transaction.Id.ToString(CultureInfo.InvariantCulture),
                    null);
            }

            // The 255 passed here matches the size limit checked after merging.
            var (success, commandDataEntries) = await transaktionenDatenWorker.ErzeugeCommandDatenAsync(
                ApiEnvironment,
                transaction,
                tuerkomponentenManager,
                255);

            // Rejects the transaction unless generation succeeded and produced exactly one
            // command, that command allows the AnlageVSLokal access level in the KundenAnlage
            // state, and it is not a StandardListInitialize command.
            if (!success
                || commandDataEntries is not { Count: 1 }
                || commandDataEntries[0] is not { DataCommand: var commandData }
                || !commandData.GetAccessLevelsFor(ComponentState.KundenAnlage).Contains(AccessLevel.AnlageVSLokal)
                || commandData is StandardListInitialize.CmdData)
            {
                throw new VnLocalCanNotConvertTransaction(
                    transaction.Id.ToString(CultureInfo.InvariantCulture),
                    null);
            }

            commands.Add((
                tuerkomponente,
                commandData,
                [transaction.Id]));
        }

        // Sorting puts mergeable commands next to each other, which the single pass in
        // MergeCommands relies on.
        SortAndMergeCommands(commands);

        // Sizes are computed for the merged list, so VnCommandSizes[i] belongs to commands[i].
        var berechneteCommandGroessenAntwort = await ApiEnvironment.ResolveService<ICommSchliessmedienWorker>()
            .CalculateCommandListSizeAsync(commands.Select(t => t.Command));

        for (var i = 0; i < commands.Count; i++)
        {
            var transaktionIds = commands[i].TransactionIds;
            // Merging checked GetBinaryLength, but this check uses the sizes from the size
            // calculation, so a command can still fail here.
            if (berechneteCommandGroessenAntwort.VnCommandSizes[i] > 255u)
            {
                // The error names the single transaction when only one is involved; otherwise it
                // lists all merged ids.
                if (transaktionIds.Count == 1)
                    throw new VnLocalCanNotConvertTransaction(
                        transaktionIds.First().ToString(CultureInfo.InvariantCulture),
                        null);

                throw new VnLocalCanNotConvertTransactions(transaktionIds.ToStringWithSeparator(
                    static (sb, id) => sb.Append(CultureInfo.InvariantCulture, $"{id}")),
                    null);
            }
        }

        // The cast to ushort cannot lose data, because every size above 255 has already thrown.
        return (
            commands.Zip(
                berechneteCommandGroessenAntwort.VnCommandSizes,
                (command, size) => (command.Komponente, command.Command, command.TransactionIds, (ushort)size)).ToList(),
            transactionsById
        );
    }

    private static void SortAndMergeCommands(
        List<(Tuerkomponente Komponente, IApiDoorCmdData Command, HashSet<long> TransactionIds)> commands)
    {
        SortCommands(commands);
        MergeCommands(commands);
    }

    private static void SortCommands(
        List<(Tuerkomponente Komponente, IApiDoorCmdData Command, HashSet<long> TransactionIds)> commands)
    {
        // Orders by component id, command code, then the write position for the three write
        // command types. The smallest transaction id breaks any remaining tie.
        commands.Sort((t1, t2) =>
        {
            if (t1.Komponente.Id.CompareTo(t2.Komponente.Id) is var cmp1 and not 0)
                return cmp1;

            // Same component and same command code end up together, so the merge pass only meets
            // neighbours of one command kind per component.
            if (t1.Command.GetCmdCode().CompareTo(t2.Command.GetCmdCode()) is var cmp2 and not 0)
                return cmp2;

            // For WriteAppData and WriteDeviceData, ascending ByteOffset lets an adjacent write
            // follow directly after the one it continues.
            if (t1.Command is WriteAppData.CmdData dataCommand1
                && t2.Command is WriteAppData.CmdData dataCommand2
                && dataCommand1.ByteOffset.CompareTo(dataCommand2.ByteOffset) is var cmp3 and not 0)
            {
                return cmp3;
            }
            if (t1.Command is WriteDeviceData.CmdData deviceCommand1
                && t2.Command is WriteDeviceData.CmdData deviceCommand2
                && deviceCommand1.ByteOffset.CompareTo(deviceCommand2.ByteOffset) is var cmp4 and not 0)
            {
                return cmp4;
            }
            // Standard list writes are grouped by list first and then ordered by entry offset
            // within that list.
            if (t1.Command is StandardListWriteEntries.CmdData slCommand1
                && t2.Command is StandardListWriteEntries.CmdData slCommand2
                && (slCommand1.StandardList != slCommand2.StandardList
                    ? slCommand1.StandardList.CompareTo(slCommand2.StandardList)
                    : slCommand1.Offset.CompareTo(slCommand2.Offset)) is var cmp5 and not 0)
            {
                return cmp5;
            }

            // Every set is non-empty here, because each entry starts with one id, so Min cannot
            // throw.
            return t1.TransactionIds.Min().CompareTo(t2.TransactionIds.Min());
        });
    }

    private static void MergeCommands(
        List<(Tuerkomponente Komponente, IApiDoorCmdData Command, HashSet<long> TransactionIds)> commands)
    {
        // The index has no increment step. It moves on only when no merge happens, so a merged
        // entry is compared again with its new neighbour. Example: writes at offset 0, 4 and 8,
        // each 4 bytes long, collapse into one 12-byte write at offset 0.
        for (var i = 0;
             i < commands.Count - 1;)
        {
            var (komponente1, command1, transactionIds1) = commands[i];
            var (komponente2, command2, transactionIds2) = commands[i + 1];

            // Commands for different components are never merged.
            if (komponente1.Id != komponente2.Id)
            {
                ++i;
                continue;
            }

            // Each case applies only when both neighbours have the same command type; mixed types
            // reach the index increment.
            switch (command1)
            {
                case WriteAppData.CmdData writeCommand1 when command2 is WriteAppData.CmdData writeCommand2:
                    // Contiguous write: offset 10 with 4 bytes followed by offset 14 with 3 bytes
                    // becomes one 7-byte write at offset 10.
                    if (writeCommand2.ByteOffset == writeCommand1.ByteOffset + writeCommand1.Data.Length)
                    {
                        var combinedData = writeCommand1.Data.Concat(writeCommand2.Data).ToArray();
                        var newWriteCmd = writeCommand1 with
                        {
                            Data = combinedData
                        };

                        // If the combined command would exceed 255, break leaves the switch and
                        // the index advances, so both commands stay separate.
                        if (newWriteCmd.GetBinaryLength() > 255)
                            break;

                        // The collection expression builds a new set with the ids of both
                        // commands.
                        commands[i] =
                        (
                            komponente1,
                            newWriteCmd,
                            [.. transactionIds1, .. transactionIds2]
                        );

                        commands.RemoveAt(i + 1);
                        continue;
                    }

                    // Covered write: if the second write lies inside the first one's range with
                    // identical bytes, it is dropped. Example: first at offset 10 with 8 bytes,
                    // second at offset 12 with 3 bytes, compared against the first's Data[2..5].
                    if (writeCommand2.ByteOffset >= writeCommand1.ByteOffset
                        && writeCommand2.ByteOffset + writeCommand2.Data.Length
                        <= writeCommand1.ByteOffset + writeCommand1.Data.Length
                        && writeCommand2.Data.SequenceEqual(
                            writeCommand1.Data.AsSpan(
                                writeCommand2.ByteOffset - writeCommand1.ByteOffset,
                                writeCommand2.Data.Length))
                       )
                    {
                        // The first command is unchanged and only its id set grows, in place, so
                        // it also serves the dropped command's transactions.
                        transactionIds1.UnionWith(transactionIds2);
                        commands.RemoveAt(i + 1);
                        continue;
                    }
                    break;

                // Same contiguous and covered rules as for WriteAppData, applied to device data
                // writes.
                case WriteDeviceData.CmdData writeCommand1 when command2 is WriteDeviceData.CmdData writeCommand2:
                    if (writeCommand2.ByteOffset == writeCommand1.ByteOffset + writeCommand1.Data.Length)
                    {
                        var combinedData = writeCommand1.Data.Concat(writeCommand2.Data).ToArray();
                        var newWriteCmd = writeCommand1 with
                        {
                            Data = combinedData
                        };

                        if (newWriteCmd.GetBinaryLength() > 255)
                            break;

                        commands[i] =
                        (
                            komponente1,
                            newWriteCmd,
                            [.. transactionIds1, .. transactionIds2]
                        );

                        commands.RemoveAt(i + 1);
                        continue;
                    }

                    if (writeCommand2.ByteOffset >= writeCommand1.ByteOffset
                        && writeCommand2.ByteOffset + writeCommand2.Data.Length
                        <= writeCommand1.ByteOffset + writeCommand1.Data.Length
                        && writeCommand2.Data.SequenceEqual(
                            writeCommand1.Data.AsSpan(
                                writeCommand2.ByteOffset - writeCommand1.ByteOffset,
                                writeCommand2.Data.Length))
                       )
                    {
                        transactionIds1.UnionWith(transactionIds2);
                        commands.RemoveAt(i + 1);
                        continue;
                    }
                    break;

                case StandardListWriteEntries.CmdData slWriteCommand1
                    when command2 is StandardListWriteEntries.CmdData slWriteCommand2:
                {
                    // Entries are only merged within the same standard list; different lists fall
                    // through to the index increment.
                    if (slWriteCommand1.StandardList == slWriteCommand2.StandardList)
                    {
                        // Bytes per entry are taken from whichever command has a non-zero count,
                        // e.g. 24 bytes for 3 entries gives 8. It is 0 when both counts are zero,
                        // and checked makes an oversized result throw.
                        var eintragsgroesse = slWriteCommand1.NumberOfEntries > 0
                            ? checked((int)(slWriteCommand1.Entries.Length / slWriteCommand1.NumberOfEntries))
                            : slWriteCommand2.NumberOfEntries > 0
                                ? checked((int)(slWriteCommand2.Entries.Length / slWriteCommand2.NumberOfEntries))
                                : 0;

                        // Offsets here count entries, not bytes: offset 5 with 4 entries is
                        // continued by a write at offset 9.
                        if (slWriteCommand2.Offset == slWriteCommand1.Offset + slWriteCommand1.NumberOfEntries)
                        {
                            var combinedEntries = slWriteCommand1.Entries.Concat(slWriteCommand2.Entries).ToArray();
                            var newSlWriteCmd = slWriteCommand1 with
                            {
                                NumberOfEntries =
                                    slWriteCommand1.NumberOfEntries + slWriteCommand2.NumberOfEntries,
                                Entries = combinedEntries
                            };

                            // A combined list write above 255 is not merged, and both commands
                            // stay as they are.
                            if (newSlWriteCmd.GetBinaryLength() > 255)
                                break;

                            commands[i] =
                            (
                                komponente1,
                                newSlWriteCmd,
                                [.. transactionIds1, .. transactionIds2]
                            );

                            commands.RemoveAt(i + 1);
                            continue;
                        }
                        
                        // Covered check converted to bytes: first at offset 5 with 4 entries,
                        // second at offset 6 with 2 entries, entry size 8 compares bytes 8 to 23
                        // of the first's Entries.
                        if (slWriteCommand2.Offset >= slWriteCommand1.Offset
                            && slWriteCommand2.Offset + slWriteCommand2.NumberOfEntries
                            <= slWriteCommand1.Offset + slWriteCommand1.NumberOfEntries
                            && slWriteCommand2.Entries.SequenceEqual(
                                slWriteCommand1.Entries.AsSpan(
                                    checked((int)((slWriteCommand2.Offset - slWriteCommand1.Offset) * eintragsgroesse)),
                                    checked((int)(slWriteCommand2.NumberOfEntries * eintragsgroesse))))
                           )
                        {
                            transactionIds1.UnionWith(transactionIds2);
                            commands.RemoveAt(i + 1);
                            continue;
                        }
                    }
                    // Reached when the lists differ, when neither rule matched, or when the merged
                    // write would be too long.
                    break;
                }
            }

            // Only reached without a merge, so the pair at this index has been fully handled.
            ++i;
        }
    }
}
