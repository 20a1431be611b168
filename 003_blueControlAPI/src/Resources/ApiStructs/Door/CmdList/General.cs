#pragma warning disable CA2252

using blueControlAPI.Helper;
using blueControlAPI.Resources.ApiStructs.Door.Access;
using blueControlAPI.Resources.ApiStructs.Door.Types;
using System.Buffers.Binary;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

#region General

/// <summary>Contains all Door commands with the Id <c>0x0000</c>. </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static partial class General
{
    /// <summary>The Id of this command group.</summary>
    public const byte Id = 0x00;
    
    #region ReadInfo (0x0003)

    /// <summary>Contains data related the "ReadInfo" command.</summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static class ReadInfo
    {
        /// <summary>The Id of the command.</summary>
        public const byte Id = 0x03;
        
        /// <summary>The full command code.</summary>
        public const ushort CmdCode = 0x0003;

        /// <summary>The access levels of the command for the component state "FertigungsAnlage".</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];

        /// <summary>The access levels of the command for the component state "RohlingAnlage".</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];

        /// <summary>The access levels of the command for the component state "KundenAnlage".</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        #region Request Command Template

        /// <summary>Represents the data of the command's request object.</summary>
        /// <param></param>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record CmdData : IApiDoorCmdData<ReadInfo.CmdData>
        {
            /// <summary>The size of the command's request data in bytes.</summary>
            public const int BinarySize = 0x00;

            
            /// <inheritdoc />
            public ushort GetCmdCode() => 0x0003;
            
            /// <inheritdoc />
            public int GetBinaryLength() => BinarySize;
            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
            }
            
            /// <inheritdoc cref="Structs.CmdList.General.ReadInfo.CmdData.FromSpan(ReadOnlySpan{byte})"/>
            public static ReadInfo.CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }
            /// <inheritdoc cref="Structs.CmdList.General.ReadInfo.CmdData.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static ReadInfo.CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new ReadInfo.CmdData
                {
                };
            }


            /// <inheritdoc />
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>Gets the readable, writable, unlockable, etc. <see cref="AccessLevel"/>s for <paramref name="componentState"/> of the backend's components / field values.</summary>
            /// <param name="componentState">The state of the backend's components / field values.</param>
            /// <returns>The corresponding access levels.</returns>
            /// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="componentState"/> is not a valid state.</exception>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };

        }
        #endregion

        #region Response Command Template

        /// <summary>Represents the data of the command's response object.</summary>
        /// <param>
        /// <param name="FwVersionMajor">
        /// <see cref="fw_version_major_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware Version Major</b>
        /// </para>
        /// <para>
        /// This is the major version of the firmware.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="FwVersionMinor">
        /// <see cref="fw_version_minor_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware Version Minor</b>
        /// </para>
        /// <para>
        /// This is the minor version of the firmware.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="FwVersionPatch">
        /// <see cref="fw_version_patch_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware Version Patch</b>
        /// </para>
        /// <para>
        /// This is the patch version of the firmware.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="FwGitCommitHash">
        /// <see cref="fw_git_commit_hash_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware GIT Commit Hash</b>
        /// </para>
        /// <para>
        /// This is the git commit hash of the firmware.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Zstring
        /// IsArray: True, ArrayLength: 40
        /// </param>
        /// <param name="FwGitCleanFlag">
        /// <see cref="fw_git_clean_flag_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware GIT clean Flag</b>
        /// </para>
        /// <para>
        /// This value indicates whether the git repository of the firmware
        /// is clean and contains no uncommitted change.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="FwCompilerVersion">
        /// <see cref="fw_compiler_version_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware Compiler Version</b>
        /// </para>
        /// <para>
        /// This is the version of the compiler used to compile the firmware.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint32
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="FwBuildTime">
        /// <see cref="fw_build_time_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware Build Time</b>
        /// </para>
        /// <para>
        /// This is the time of the build of the firmware in the format of HH:MM:SS.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Zstring
        /// IsArray: True, ArrayLength: 8
        /// </param>
        /// <param name="FwBuildDate">
        /// <see cref="fw_build_date_t"/>
        /// <para>
        /// <b>Contains the command parameter: Firmware Build Date</b>
        /// </para>
        /// <para>
        /// This is the date of the build of the firmware in the format of "Mon DD YYYY".
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Zstring
        /// IsArray: True, ArrayLength: 11
        /// </param>
        /// <param name="HasBootloader">
        /// <see cref="has_bootloader_t"/>
        /// <para>
        /// <b>Contains the command parameter: Has Bootloader</b>
        /// </para>
        /// <para>
        /// This value indicates whether the bootloader is integrated in the firmware
        /// or if it is a separate flash image.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="BlVersionMajor">
        /// <see cref="bl_version_major_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader Version Major</b>
        /// </para>
        /// <para>
        /// This is the major version of the bootloader.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="BlVersionMinor">
        /// <see cref="bl_version_minor_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader Version Minor</b>
        /// </para>
        /// <para>
        /// This is the minor version of the bootloader.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="BlVersionPatch">
        /// <see cref="bl_version_patch_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader Version Patch</b>
        /// </para>
        /// <para>
        /// This is the patch version of the bootloader.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="BlGitCommitHash">
        /// <see cref="bl_git_commit_hash_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader GIT Commit Hash</b>
        /// </para>
        /// <para>
        /// This is the git commit hash of the bootloader.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Zstring
        /// IsArray: True, ArrayLength: 40
        /// </param>
        /// <param name="BlGitCleanFlag">
        /// <see cref="bl_git_clean_flag_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader GIT clean Flag</b>
        /// </para>
        /// <para>
        /// This value indicates whether the git repository of the bootloader
        /// is clean and contains no uncommitted change.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="BlCompilerVersion">
        /// <see cref="bl_compiler_version_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader Compiler Version</b>
        /// </para>
        /// <para>
        /// This is the version of the compiler used to compile the bootloader.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint32
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="BlBuildTime">
        /// <see cref="bl_build_time_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader Build Time</b>
        /// </para>
        /// <para>
        /// This is the time of the build of the bootloader in the format of HH:MM:SS.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Zstring
        /// IsArray: True, ArrayLength: 8
        /// </param>
        /// <param name="BlBuildDate">
        /// <see cref="bl_build_date_t"/>
        /// <para>
        /// <b>Contains the command parameter: Bootloader Build Date</b>
        /// </para>
        /// <para>
        /// This is the date of the build of the bootloader in the format of "Mon DD YYYY".
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Zstring
        /// IsArray: True, ArrayLength: 11
        /// </param>
        /// <param name="HwVersionSystemId">
        /// <see cref="hw_version_system_id_t"/>
        /// <para>
        /// <b>Contains the command parameter: Hardware Version System Id</b>
        /// </para>
        /// <para>
        /// This is the id number of the hardware system the flash image belongs to.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="HwVersionTypeId">
        /// <see cref="hw_version_type_id_t"/>
        /// <para>
        /// <b>Contains the command parameter: Hardware Version Type Id</b>
        /// </para>
        /// <para>
        /// This is the id number of the handware type. So if a specific IC is used by
        /// the flash image or if a specific system variant is available the type id helps
        /// to distinguish between them.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="HwVersionIteration">
        /// <see cref="hw_version_iteration_t"/>
        /// <para>
        /// <b>Contains the command parameter: Hardware Version Iteration</b>
        /// </para>
        /// <para>
        /// This is the iteration number of the hardware. So if the iteration number
        /// changes the code will work but some minor, critial things might have changed.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Uint8
        /// IsArray: False, ArrayLength: 0
        /// </param>
        /// <param name="InfoText">
        /// <see cref="info_text_t"/>
        /// <para>
        /// <b>Contains the command parameter: Info Text</b>
        /// </para>
        /// <para>
        /// This text may contain short and additional information about the firmware
        /// and/or application.
        /// There is no predefined value for this parameter.
        /// This is the initial description of the command.<br />
        /// </para>
        /// Ascii(has ignore Variables):<br />
        /// DataTyp: Zstring
        /// IsArray: True, ArrayLength: 16
        /// </param>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed record RespData : IApiDoorRespData<ReadInfo.RespData>
        {
            /// <summary>The size of the command's response data in bytes.</summary>
            public const int BinarySize = 0x9A;
            /// <summary>
            /// <see cref="fw_version_major_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware Version Major</b>
            /// </para>
            /// <para>
            /// This is the major version of the firmware.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte FwVersionMajor { get; init; }
            
            /// <summary>
            /// <see cref="fw_version_minor_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware Version Minor</b>
            /// </para>
            /// <para>
            /// This is the minor version of the firmware.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte FwVersionMinor { get; init; }
            
            /// <summary>
            /// <see cref="fw_version_patch_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware Version Patch</b>
            /// </para>
            /// <para>
            /// This is the patch version of the firmware.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte FwVersionPatch { get; init; }
            
            /// <summary>
            /// <see cref="fw_git_commit_hash_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware GIT Commit Hash</b>
            /// </para>
            /// <para>
            /// This is the git commit hash of the firmware.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Zstring
            /// IsArray: True, ArrayLength: 40
            /// </summary>
            public required Array40 FwGitCommitHash { get; init; }
            
            /// <summary>
            /// <see cref="fw_git_clean_flag_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware GIT clean Flag</b>
            /// </para>
            /// <para>
            /// This value indicates whether the git repository of the firmware
            /// is clean and contains no uncommitted change.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte FwGitCleanFlag { get; init; }
            
            /// <summary>
            /// <see cref="fw_compiler_version_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware Compiler Version</b>
            /// </para>
            /// <para>
            /// This is the version of the compiler used to compile the firmware.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint32
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required uint FwCompilerVersion { get; init; }
            
            /// <summary>
            /// <see cref="fw_build_time_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware Build Time</b>
            /// </para>
            /// <para>
            /// This is the time of the build of the firmware in the format of HH:MM:SS.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Zstring
            /// IsArray: True, ArrayLength: 8
            /// </summary>
            public required Array8 FwBuildTime { get; init; }
            
            /// <summary>
            /// <see cref="fw_build_date_t"/>
            /// <para>
            /// <b>Contains the command parameter: Firmware Build Date</b>
            /// </para>
            /// <para>
            /// This is the date of the build of the firmware in the format of "Mon DD YYYY".
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Zstring
            /// IsArray: True, ArrayLength: 11
            /// </summary>
            public required Array11 FwBuildDate { get; init; }
            
            /// <summary>
            /// <see cref="has_bootloader_t"/>
            /// <para>
            /// <b>Contains the command parameter: Has Bootloader</b>
            /// </para>
            /// <para>
            /// This value indicates whether the bootloader is integrated in the firmware
            /// or if it is a separate flash image.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte HasBootloader { get; init; }
            
            /// <summary>
            /// <see cref="bl_version_major_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader Version Major</b>
            /// </para>
            /// <para>
            /// This is the major version of the bootloader.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte BlVersionMajor { get; init; }
            
            /// <summary>
            /// <see cref="bl_version_minor_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader Version Minor</b>
            /// </para>
            /// <para>
            /// This is the minor version of the bootloader.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte BlVersionMinor { get; init; }
            
            /// <summary>
            /// <see cref="bl_version_patch_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader Version Patch</b>
            /// </para>
            /// <para>
            /// This is the patch version of the bootloader.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte BlVersionPatch { get; init; }
            
            /// <summary>
            /// <see cref="bl_git_commit_hash_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader GIT Commit Hash</b>
            /// </para>
            /// <para>
            /// This is the git commit hash of the bootloader.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Zstring
            /// IsArray: True, ArrayLength: 40
            /// </summary>
            public required Array40 BlGitCommitHash { get; init; }
            
            /// <summary>
            /// <see cref="bl_git_clean_flag_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader GIT clean Flag</b>
            /// </para>
            /// <para>
            /// This value indicates whether the git repository of the bootloader
            /// is clean and contains no uncommitted change.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte BlGitCleanFlag { get; init; }
            
            /// <summary>
            /// <see cref="bl_compiler_version_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader Compiler Version</b>
            /// </para>
            /// <para>
            /// This is the version of the compiler used to compile the bootloader.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint32
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required uint BlCompilerVersion { get; init; }
            
            /// <summary>
            /// <see cref="bl_build_time_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader Build Time</b>
            /// </para>
            /// <para>
            /// This is the time of the build of the bootloader in the format of HH:MM:SS.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Zstring
            /// IsArray: True, ArrayLength: 8
            /// </summary>
            public required Array8 BlBuildTime { get; init; }
            
            /// <summary>
            /// <see cref="bl_build_date_t"/>
            /// <para>
            /// <b>Contains the command parameter: Bootloader Build Date</b>
            /// </para>
            /// <para>
            /// This is the date of the build of the bootloader in the format of "Mon DD YYYY".
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Zstring
            /// IsArray: True, ArrayLength: 11
            /// </summary>
            public required Array11 BlBuildDate { get; init; }
            
            /// <summary>
            /// <see cref="hw_version_system_id_t"/>
            /// <para>
            /// <b>Contains the command parameter: Hardware Version System Id</b>
            /// </para>
            /// <para>
            /// This is the id number of the hardware system the flash image belongs to.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte HwVersionSystemId { get; init; }
            
            /// <summary>
            /// <see cref="hw_version_type_id_t"/>
            /// <para>
            /// <b>Contains the command parameter: Hardware Version Type Id</b>
            /// </para>
            /// <para>
            /// This is the id number of the handware type. So if a specific IC is used by
            /// the flash image or if a specific system variant is available the type id helps
            /// to distinguish between them.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte HwVersionTypeId { get; init; }
            
            /// <summary>
            /// <see cref="hw_version_iteration_t"/>
            /// <para>
            /// <b>Contains the command parameter: Hardware Version Iteration</b>
            /// </para>
            /// <para>
            /// This is the iteration number of the hardware. So if the iteration number
            /// changes the code will work but some minor, critial things might have changed.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Uint8
            /// IsArray: False, ArrayLength: 0
            /// </summary>
            public required byte HwVersionIteration { get; init; }
            
            /// <summary>
            /// <see cref="info_text_t"/>
            /// <para>
            /// <b>Contains the command parameter: Info Text</b>
            /// </para>
            /// <para>
            /// This text may contain short and additional information about the firmware
            /// and/or application.
            /// There is no predefined value for this parameter.
            /// This is the initial description of the command.<br />
            /// </para>
            /// Ascii(has ignore Variables):<br />
            /// DataTyp: Zstring
            /// IsArray: True, ArrayLength: 16
            /// </summary>
            public required Array16 InfoText { get; init; }

            /// <inheritdoc />
            public ushort GetCmdCode() => 0x0003;
            /// <inheritdoc />
            public int GetBinaryLength() => BinarySize;
            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
                
                StructHelper.WriteLittleEndian(FwVersionMajor, span[..1]);
                StructHelper.WriteLittleEndian(FwVersionMinor, span.Slice(0x01, 0x1));
                StructHelper.WriteLittleEndian(FwVersionPatch, span.Slice(0x02, 0x1));
                FwGitCommitHash.ToSpan(span.Slice(0x03, 0x28));
                StructHelper.WriteLittleEndian(FwGitCleanFlag, span.Slice(0x2B, 0x1));
                StructHelper.WriteLittleEndian(FwCompilerVersion, span.Slice(0x2C, 0x4));
                FwBuildTime.ToSpan(span.Slice(0x30, 0x8));
                FwBuildDate.ToSpan(span.Slice(0x38, 0xB));
                StructHelper.WriteLittleEndian(HasBootloader, span.Slice(0x43, 0x1));
                StructHelper.WriteLittleEndian(BlVersionMajor, span.Slice(0x44, 0x1));
                StructHelper.WriteLittleEndian(BlVersionMinor, span.Slice(0x45, 0x1));
                StructHelper.WriteLittleEndian(BlVersionPatch, span.Slice(0x46, 0x1));
                BlGitCommitHash.ToSpan(span.Slice(0x47, 0x28));
                StructHelper.WriteLittleEndian(BlGitCleanFlag, span.Slice(0x6F, 0x1));
                StructHelper.WriteLittleEndian(BlCompilerVersion, span.Slice(0x70, 0x4));
                BlBuildTime.ToSpan(span.Slice(0x74, 0x8));
                BlBuildDate.ToSpan(span.Slice(0x7C, 0xB));
                StructHelper.WriteLittleEndian(HwVersionSystemId, span.Slice(0x87, 0x1));
                StructHelper.WriteLittleEndian(HwVersionTypeId, span.Slice(0x88, 0x1));
                StructHelper.WriteLittleEndian(HwVersionIteration, span.Slice(0x89, 0x1));
                InfoText.ToSpan(span.Slice(0x8A, 0x10));
            }
            
            /// <inheritdoc cref="General.ReadInfo.RespData.FromSpan(ReadOnlySpan{byte})"/>
            public static ReadInfo.RespData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }
            /// <inheritdoc cref="General.ReadInfo.RespData.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static ReadInfo.RespData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new ReadInfo.RespData
                {
                    
                    FwVersionMajor = span[..1].ReadAsLittleEndian<byte>(),
                    FwVersionMinor = span.Slice(0x01, 0x1).ReadAsLittleEndian<byte>(),
                    FwVersionPatch = span.Slice(0x02, 0x1).ReadAsLittleEndian<byte>(),
                    FwGitCommitHash = Array40.FromSpan(span.Slice(0x03, 0x28)),
                    FwGitCleanFlag = span.Slice(0x2B, 0x1).ReadAsLittleEndian<byte>(),
                    FwCompilerVersion = span.Slice(0x2C, 0x4).ReadAsLittleEndian<uint>(),
                    FwBuildTime = Array8.FromSpan(span.Slice(0x30, 0x8)),
                    FwBuildDate = Array11.FromSpan(span.Slice(0x38, 0xB)),
                    HasBootloader = span.Slice(0x43, 0x1).ReadAsLittleEndian<byte>(),
                    BlVersionMajor = span.Slice(0x44, 0x1).ReadAsLittleEndian<byte>(),
                    BlVersionMinor = span.Slice(0x45, 0x1).ReadAsLittleEndian<byte>(),
                    BlVersionPatch = span.Slice(0x46, 0x1).ReadAsLittleEndian<byte>(),
                    BlGitCommitHash = Array40.FromSpan(span.Slice(0x47, 0x28)),
                    BlGitCleanFlag = span.Slice(0x6F, 0x1).ReadAsLittleEndian<byte>(),
                    BlCompilerVersion = span.Slice(0x70, 0x4).ReadAsLittleEndian<uint>(),
                    BlBuildTime = Array8.FromSpan(span.Slice(0x74, 0x8)),
                    BlBuildDate = Array11.FromSpan(span.Slice(0x7C, 0xB)),
                    HwVersionSystemId = span.Slice(0x87, 0x1).ReadAsLittleEndian<byte>(),
                    HwVersionTypeId = span.Slice(0x88, 0x1).ReadAsLittleEndian<byte>(),
                    HwVersionIteration = span.Slice(0x89, 0x1).ReadAsLittleEndian<byte>(),
                    InfoText = Array16.FromSpan(span.Slice(0x8A, 0x10)),
                };
            }
        }
        #endregion
    }
    #endregion

    #region ReadFWAndBLVersion (0x0004)

    /// <summary>Contains data related the "ReadFWAndBLVersion" command.</summary>
    [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
    internal static partial class ReadFWAndBLVersion
    {
        /// <summary>The Id of the command.</summary>
        public const byte Id = 0x04;
        
        /// <summary>The full command code.</summary>
        public const ushort CmdCode = 0x0004;

        /// <summary>The access levels of the command for the component state "FertigungsAnlage".</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsFertigungsAnlage = [];

        /// <summary>The access levels of the command for the component state "RohlingAnlage".</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsRohlingAnlage = [];

        /// <summary>The access levels of the command for the component state "KundenAnlage".</summary>
        public static readonly ImmutableHashSet<AccessLevel> AccessLevelsKundenAnlage = [];

        #region Request Command Template

        /// <summary>Represents the data of the command's request object.</summary>
        /// <param></param>
        [GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        internal sealed partial record CmdData : IApiDoorCmdData<ReadFWAndBLVersion.CmdData>
        {
            /// <summary>The size of the command's request data in bytes.</summary>
            public const int BinarySize = 0x00;

            
            /// <inheritdoc />
            public ushort GetCmdCode() => 0x0004;
            
            /// <inheritdoc />
            public int GetBinaryLength() => BinarySize;
            /// <inheritdoc />
            public void ToSpan(Span<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                
            }
            
            /// <inheritdoc cref="Structs.CmdList.General.ReadFWAndBLVersion.CmdData.FromSpan(ReadOnlySpan{byte})"/>
            public static ReadFWAndBLVersion.CmdData FromSpan(ReadOnlySpan<byte> span, out int bytesRead)
            {
                if (span.Length < BinarySize)
                {
                    throw new ConvertErrorInStructHelper();
                }

                bytesRead = BinarySize;
                return FromSpan(span[..BinarySize]);
            }
            /// <inheritdoc cref="Structs.CmdList.General.ReadFWAndBLVersion.CmdData.FromSpan(ReadOnlySpan{byte}, out int)"/>
            public static ReadFWAndBLVersion.CmdData FromSpan(ReadOnlySpan<byte> span)
            {
                if (span.Length != BinarySize)
                    throw new ConvertErrorInStructHelper();
                return new ReadFWAndBLVersion.CmdData
                {
                };
            }


            /// <inheritdoc />
            IReadOnlySet<AccessLevel> IApiDoorCmdData.GetAccessLevelsFor(ComponentState componentState)
                => GetAccessLevelsFor(componentState);

            /// <summary>Gets the readable, writable, unlockable, etc. <see cref="AccessLevel"/>s for <paramref name="componentState"/> of the backend's components / field values.</summary>
            /// <param name="componentState">The state of the backend's components / field values.</param>
            /// <returns>The corresponding access levels.</returns>
            /// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="componentState"/> is not a valid state.</exception>
            public static IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState) => componentState switch
            {
                ComponentState.FertigungsAnlage => AccessLevelsFertigungsAnlage,
                ComponentState.RohlingAnlage => AccessLevelsRohlingAnlage,
                ComponentState.KundenAnlage => AccessLevelsKundenAnlage,
                _ => throw new ArgumentOutOfRangeException(nameof(componentState), componentState, "Unknown Component State"),
            };

        }
        #endregion
    }
    #endregion
}
#endregion

#pragma warning restore CA2252
