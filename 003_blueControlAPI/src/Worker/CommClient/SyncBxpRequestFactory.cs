/*
 * Builds SyncBxpRequest protobuf messages for a BXP connection. Each static method fills
 * BxpConnection and sets one command field. Every method except one also copies the anlage's
 * Anlagennummer into SystemNumber. The commands form families of read, decrypt and
 * mark-as-picked-up requests for command-and-component transactions, door events, frontend events
 * and component-update transactions. There are also writes, file uploads and deletions, battery
 * parameters, time configuration and system-change steps. The methods share no state and only map
 * their arguments, apart from WriteComponentUpdateTransactionsCommand, which looks up component
 * names through the database context and localized suffixes.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker.Comm;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Connection;
using Google.Protobuf;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Worker.CommClient;

#pragma warning disable CS1591
public static class SyncBxpRequestFactory
{
    /// <summary>
    /// Identify, read and mark builders like this one carry nothing beyond connection and system
    /// number; the empty command message alone selects the operation.
    /// </summary>
    public static SyncBxpRequest IdentifyCommand(
        BxpConnection connection,
        Anlage anlage
        )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            IdentifyCommand = new SyncBxpRequest.Types.IdentifyCommand()
        };
    }

    /// <summary>
    /// The command object goes into the ReadComponentCommand field, and its initializer sets
    /// nothing.
    /// </summary>
    public static SyncBxpRequest ReadCmdAndCompTransCommand(
        BxpConnection connection,
        Anlage anlage
    )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            ReadComponentCommand = new SyncBxpRequest.Types.ReadCmdAndCompTransCommand
            {
            }
        };
    }

    public static SyncBxpRequest DecryptCmdAndCompTransCommand(
        BxpConnection connection,
        Dictionary<uint, long> componentAndLanbenex,
        Anlage anlage)
    {
        // The checked cast throws OverflowException for a LANBENEX outside the uint range instead of
        // silently truncating it. Select is lazy, so this throws only when Map is filled inside
        // the initializer below. An empty dictionary yields an empty map.
        var listPair = componentAndLanbenex.Select(keyValue => new ComponentIdAndLanbenexPair
        {
            ComponentId = keyValue.Key,
            Lanbenex = checked((uint)keyValue.Value),
        });
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            DecryptComponentAndTransactionCommand = new SyncBxpRequest.Types.DecryptCmdAndCompTransCommand
            {
                Map = { listPair }
            }
        };
    }

    public static SyncBxpRequest MarkCmdAndCompTransAsPickedUpCommand(
        BxpConnection connection,
        Anlage anlage
    )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            MarkComponentAndTransactionCommandAsPickedUp = new SyncBxpRequest.Types.MarkCmdAndCompTransAsPickedUpCommand()
        };
    }

    public static SyncBxpRequest ReadNotPickedUpDoorEventsCommand(
        BxpConnection connection,
        Anlage anlage
    )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            ReadNotPickedUpDoorEvents = new SyncBxpRequest.Types.ReadNotPickedUpDoorEventsCommand()
        };
    }

    /// <summary>
    /// The pick-up session id is passed through unchanged. ByteString is immutable, so sharing the
    /// caller's instance can't alter the request later.
    /// </summary>
    public static SyncBxpRequest MarkDoorEventsAsPickedUpCommand(
        BxpConnection connection,
        ByteString pickUpSessionId,
        Anlage anlage
    )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            MarkDoorEventsAsPickedUp = new SyncBxpRequest.Types.MarkDoorEventsAsPickedUpCommand
            {
                PickUpSessionId = pickUpSessionId
            }
        };
    }

    public static SyncBxpRequest ReadNotPickedUpFrontendEventsCommand(
        BxpConnection connection,
        Anlage anlage
    )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            ReadNotPickedUpFrontendEvents = new SyncBxpRequest.Types.ReadNotPickedUpFrontendEventsCommand()
        };
    }

    public static SyncBxpRequest MarkFrontendEventsAsPickedUpCommand(
        BxpConnection connection,
        ByteString pickUpSessionId,
        Anlage anlage
    )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            MarkFrontendEventsAsPickedUp = new SyncBxpRequest.Types.MarkFrontendEventsAsPickedUpCommand
            {
                PickUpSessionId = pickUpSessionId,
            }
        };
    }

    public static SyncBxpRequest UpdateTimeConfigCommand(
        BxpConnection connection,
        TimeZoneConfig config,
        Anlage anlage
    )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            UpdateTimeConfigCommand = new SyncBxpRequest.Types.UpdateTimeConfigCommand
            {
                TimeZoneConfig = config
            }
        };
    }

    public static SyncBxpRequest DecryptDoorEventsCommand(
        BxpConnection connection,
        Dictionary<uint, long> componentAndLanbenex,
        Anlage anlage)
    {
        // Same checked conversion as in the command-and-component map: a LANBENEX of 4294967295
        // fits, while 4294967296 or -1 throws OverflowException once Map is filled below.
        var listPair = componentAndLanbenex.Select(keyValue => new ComponentIdAndLanbenexPair
        {
            ComponentId = keyValue.Key,
            Lanbenex = checked((uint)keyValue.Value),
        });
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            DecryptDoorEvents = new SyncBxpRequest.Types.DecryptDoorEventsCommand
            {
                Map = { listPair }
            }
        };
    }

    public static SyncBxpRequest ReadComponentUpdateTransactionsCommand(
        BxpConnection connection,
        Anlage anlage)
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            ReadComponentUpdateTransactionsCommand = new SyncBxpRequest.Types.ReadComponentUpdateTransactionsCommand()
           
        };
    }

    public static SyncBxpRequest DecryptComponentUpdateTransactionsCommand(
        BxpConnection connection,
        Anlage anlage,
        IEnumerable<KeyValuePair<uint, uint>> componentIdToLanbeNexMap
        )
    {
        // The values are already uint here, so unlike the two dictionary-based decrypt builders no
        // range check is needed. The sequence is enumerated once, when Map is filled.
        var listPair = componentIdToLanbeNexMap.Select(kvp => new ComponentIdAndLanbenexPair
        {
            ComponentId = kvp.Key,
            Lanbenex = kvp.Value,
        });

        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            DecryptComponentUpdateTransactionsCommand = new SyncBxpRequest.Types.DecryptComponentUpdateTransactionsCommand
            {
                Map = { listPair }
            }
        };
    }

    public static SyncBxpRequest MarkComponentUpdateTransactionsAsPickedUpCommand(
        BxpConnection connection,
        Anlage anlage
        )
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            MarkComponentUpdateTransactionsAsPickedUpCommand = new SyncBxpRequest.Types.MarkComponentUpdateTransactionsAsPickedUpCommand()
        };
    }

    public static SyncBxpRequest WriteTransactionsCommand(
        BxpConnection bxpConnection, 
        Anlage anlage, 
        IReadOnlyCollection<PgKomponente> lstComponents)
    {
        // ToList runs the projection at once, so GetCmdCode and ToArray execute for each command
        // during this call. Each PgKomponente becomes one ComponentData whose TransactionDataList
        // holds one entry per item of its CommandList. For example, two components with three and
        // zero commands give three transactions in total. Every transaction is valid for 1000 days
        // from the current UTC time.
        var comps = lstComponents.Select(cmpData => new WriteTransactionsCommand.Types.ComponentData
        {
            ComponentId = cmpData.KomponenteId,
            ComponentLanbenex = cmpData.Lanbenex,
            ComponentName = cmpData.KomponenteBezeichnung,

            TransactionDataList =
            {
                cmpData.CommandList.Select(cmdData => new WriteTransactionsCommand.Types.TransactionData
                {
                    CmdCode = cmdData.DataCommand.GetCmdCode(),
                    CmdData = ByteString.CopyFrom(cmdData.DataCommand.ToArray()),
                    TransactionId = cmdData.TransaktionsId,
                    ValidityDate = DateTime.UtcNow.AddDays(1000).ToCheckedTimestamp(),
                })
            }
        }).ToList();

        return new SyncBxpRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = anlage.Anlagennummer,

            WriteTransactionsCommand = new WriteTransactionsCommand
            {
                Components =
                {
                    comps
                }
            }
        };
    }

    public static SyncBxpRequest ReadComponentUpdateFileNamesCommand(
        BxpConnection bxpConnection,
        Anlage anlage)
    {
        return new SyncBxpRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = anlage.Anlagennummer,
            ReadComponentUpdateFileNamesCommand = new ReadComponentUpdateFileNamesCommand()
        };
    }

    public static SyncBxpRequest UploadComponentUpdateFileCommand(
        BxpConnection bxpConnection,
        Anlage anlage,
        string fileName,
        ReadOnlySpan<byte> componentUpdateFile)
    {
        // ByteString.CopyFrom copies the span's bytes into the message. This is needed because a
        // span can't be kept beyond this call, and it leaves the caller free to reuse its buffer
        // afterwards.
        return new SyncBxpRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = anlage.Anlagennummer,
            UploadComponentUpdateFileCommand = new UploadComponentUpdateFileCommand
            {
                FileName = fileName,
                ComponentUpdateFile = ByteString.CopyFrom(componentUpdateFile)
            }
        };
    }

    public static SyncBxpRequest DeleteAllComponentUpdateFilesCommand(
        BxpConnection bxpConnection,
        Anlage anlage)
    {
        // Deleting all files sends no file names; the flag alone selects that mode.
        return new SyncBxpRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = anlage.Anlagennummer,
            DeleteComponentUpdateFileCommand = new DeleteComponentUpdateFileCommand
            {
                DeleteAllFiles = true,
            }
        };
    }

      public static SyncBxpRequest DeleteComponentUpdateFilesCommand(
        BxpConnection bxpConnection,
        Anlage anlage,
        IEnumerable<string> fileNames)
    {
        // Here the flag is false and only the listed names are sent, added in the enumeration
        // order of fileNames.
        return new SyncBxpRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = anlage.Anlagennummer,
            DeleteComponentUpdateFileCommand = new DeleteComponentUpdateFileCommand
            {
                FileNameList = { fileNames },
                DeleteAllFiles = false,
            }
        };
    }

    public static SyncBxpRequest WriteComponentUpdateTransactionsCommand(
        ApiDbContext dbContext,
        BxpConnection bxpConnection,
        Anlage anlage,
        IStringLocalizer<L10n> localizer,
        IEnumerable<CommTuerkomponenteFirmwareupdate> componentUpdateList)
    {
        // The index-based Select numbers the updates from 1, so the first gets TransactionId 1 and
        // the third gets 3; numbering restarts with every request. Because the projection is lazy,
        // the name lookup in GetTuerKompBezeichnung, the signature extraction and the checked
        // casts run when ComponentUpdateList is filled at the end. An OverflowException for a
        // value that doesn't fit a uint therefore comes out of that initializer. ValidTo is set
        // 1000 days past the current UTC time.
        var componentUpdates = componentUpdateList.Select((componentUpdate, i) =>
        {
            var wc = new WriteComponentUpdateTransactionsCommand.Types.ComponentUpdate
            {
                Lanbenex = checked((uint)componentUpdate.Tuerkomponente.LanbeNex),
                ComponentId = checked((uint)componentUpdate.Tuerkomponente.KomponentenId),
                ComponentName = TransaktionenDatenWorker.GetTuerKompBezeichnung(dbContext, componentUpdate.Tuerkomponente),
                UpdateFileName = componentUpdate.Firmwareupdate.Dateiname,
                SignatureData = ByteString.CopyFrom(FirmwareupdateHeader.GetSignature(componentUpdate.Firmwareupdate.Updatedaten)),
                TransactionId = (uint)i + 1,
                ValidTo = DateTime.UtcNow.AddDays(1000).ToCheckedTimestamp(),
            };

            // Only the ControlUnit and EtbMotorUnit targets get an attached interface, an attached
            // LANBENEX and a name suffix. For any other target those fields keep their protobuf
            // defaults and the name stays as looked up.
            switch (componentUpdate.UpdateTarget)
            {
                case CommTuerkomponenteFirmwareupdate.FirmwareupdateTarget.ControlUnit:
                case CommTuerkomponenteFirmwareupdate.FirmwareupdateTarget.EtbMotorUnit:
                    // In this expression the bare name would bind to the enclosing factory method
                    // of the same name, so the enum value is reached through a global:: path.
                    wc.AttachedComponentInterface = global::blueControlAPI.WhComm.Bxp.WriteComponentUpdateTransactionsCommand.Types.AttachedComponentInterface.Main;
                    // When no control-unit LANBENEX is stored, the component's own LANBENEX is used as
                    // the attached one.
                    wc.AttachedComponentLanbenex = checked((uint)(componentUpdate.Tuerkomponente.LanbeNexSteuereinheit ??
                                                       componentUpdate.Tuerkomponente.LanbeNex));

                    // EtbMotorUnit selects the Motoreinheit text; the only other target reaching
                    // this branch, ControlUnit, selects the Steuereinheit text.
                    var componentUpdateComponentSuffix = componentUpdate.UpdateTarget ==
                                                         CommTuerkomponenteFirmwareupdate.FirmwareupdateTarget
                                                             .EtbMotorUnit
                        ? localizer.ValueForKey(L10n.Motoreinheit)
                        : localizer.ValueForKey(L10n.Steuereinheit);
                    // Trim drops the separating space when either part is empty: name "A" with
                    // suffix "X" gives "A X", and an empty name gives just "X".
                    wc.ComponentName = $"{wc.ComponentName} {componentUpdateComponentSuffix}".Trim();
                    break;
            }

            return wc;
        });

        return new SyncBxpRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = anlage.Anlagennummer,
            WriteComponentUpdateTransactionsCommand = new WriteComponentUpdateTransactionsCommand
            {
                ComponentUpdateList = { componentUpdates }
            }
        };
    }

    public static SyncBxpRequest UpdateComponentBatteryParametersCommand(
        BxpConnection bxpConnection,
        Anlage anlage,
        IEnumerable<ComponentBatteryParameters> componentBatteryParameters
    )
    {
        // The battery parameter messages are added to the repeated field as given, in enumeration
        // order.
        return new SyncBxpRequest
        {
            BxpConnection = bxpConnection,
            SystemNumber = anlage.Anlagennummer,
            UpdateComponentBatteryParametersCommand = new UpdateComponentBatteryParametersCommand
            {
               ComponentBatteryParametersList = { componentBatteryParameters }
            }
        };
    }

    public static SyncBxpRequest CorrectBxpConfigurationCommand(
        BxpConnection connection
        )
    {
        // This is the only builder that leaves SystemNumber unset, so it keeps its protobuf
        // default and no anlage is needed.
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            CorrectBxpConfigurationCommand = new SyncBxpRequest.Types.CorrectBxpConfigurationCommand()
        };
    }

    public static SyncBxpRequest CheckChangeSystemStatusCommand(
        BxpConnection connection,
        Anlage anlage)
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            CheckChangeSystemStatus = new CheckChangeSystemStatusCommand()
        };
    }

    /// <summary>
    /// The caller's flag is passed through as is.
    /// </summary>
    public static SyncBxpRequest ChangeSystemCommand(
        BxpConnection connection,
        Anlage anlage,
        bool ignoreOpenTransactionsAndEvents)
    {
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            ChangeSystem = new ChangeSystemCommand
            {
                IgnoreOpenTransactionsAndEvents = ignoreOpenTransactionsAndEvents
            }
        };
    }

    public static SyncBxpRequest InitializeAfterChangeSystemCommand(
        BxpConnection connection,
        Anlage anlage,
        SystemConfig.Types.EventNotActiveFlag eventNotActiveFlag,
        (bool LockwithPin, string Pin) pinConfig,
        TimeZoneConfig timeZoneConfig,
        IEnumerable<ComponentBatteryParameters> componentBatteryParameters
    )
    {
        // LockWithPin is set only when the caller asks for it and the PIN holds more than
        // whitespace. So (true, "1234") locks, while (true, "  ") and (false, "1234") don't. A
        // null Pin becomes an empty string because protobuf string fields don't accept null. A
        // whitespace PIN is still sent as given.
        return new SyncBxpRequest
        {
            BxpConnection = connection,
            SystemNumber = anlage.Anlagennummer,
            InitializeAfterChangeSystem = new InitializeAfterChangeSystemCommand
            {
                ComponentBatteryParametersList =
                {
                    componentBatteryParameters
                },
                SystemConfig = new SystemConfig
                {
                    ActiveFlag = eventNotActiveFlag,
                    PinConfig = new SystemConfig.Types.PinConfig
                    {
                        LockWithPin = pinConfig.LockwithPin && !string.IsNullOrWhiteSpace(pinConfig.Pin),
                        Pin = pinConfig.Pin ?? string.Empty
                    }
                },
                TimeZoneConfig = timeZoneConfig,
            }
        };
    }
}
#pragma warning restore CS1591
