/*
 * Protobuf enum naming the key slots, grouped by name prefix, whose numbers are the wire values,
 * so renumbering or reusing a value changes what stored or transmitted data means. OriginalName
 * holds the proto name that protobuf reflection and JSON formatting use instead of the C# member
 * name. Every number from 0 to 87 appears exactly once, except 83, which carries two names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.KeyStorage;

/// <summary>
/// Values are int-backed, so a number received outside 0 to 87 can still be held in a KeyNo
/// variable without matching any named member; Enum.IsDefined tells the two apart.
/// </summary>
public enum KeyNo {
    /// <summary>
    /// Zero is the proto3 default, so a KeyNo field that was never set reads as TrATap0Key rather
    /// than as a missing value.
    /// </summary>
    [pbr::OriginalName("TR_A_TAP_0_Key")] TrATap0Key = 0,
    [pbr::OriginalName("TR_A_TAP_1_Key")] TrATap1Key = 1,
    /// <summary>
    /// The two digits in these TK names run 0 to 1 and 0 to 3 and map to values 2 to 9 in order,
    /// e.g. TR_A_TK_1_2_Key is 2 + 1×4 + 2 = 8.
    /// </summary>
    [pbr::OriginalName("TR_A_TK_0_0_Key")] TrATk00Key = 2,
    [pbr::OriginalName("TR_A_TK_0_1_Key")] TrATk01Key = 3,
    [pbr::OriginalName("TR_A_TK_0_2_Key")] TrATk02Key = 4,
    [pbr::OriginalName("TR_A_TK_0_3_Key")] TrATk03Key = 5,
    [pbr::OriginalName("TR_A_TK_1_0_Key")] TrATk10Key = 6,
    [pbr::OriginalName("TR_A_TK_1_1_Key")] TrATk11Key = 7,
    [pbr::OriginalName("TR_A_TK_1_2_Key")] TrATk12Key = 8,
    [pbr::OriginalName("TR_A_TK_1_3_Key")] TrATk13Key = 9,
    [pbr::OriginalName("TR_A_AM_Key")] TrAAmKey = 10,
    [pbr::OriginalName("TR_A_Service_Key")] TrAServiceKey = 11,
    [pbr::OriginalName("TR_A_Change_Key")] TrAChangeKey = 12,
    [pbr::OriginalName("TR_SYS_Master_Key")] TrSysMasterKey = 13,
    [pbr::OriginalName("TR_SYS_DAMAuth_Key")] TrSysDamauthKey = 14,
    [pbr::OriginalName("TR_SYS_DAMMAC_Key")] TrSysDammacKey = 15,
    [pbr::OriginalName("TR_SYS_DAMENC_Key")] TrSysDamencKey = 16,
    [pbr::OriginalName("TR_SYS_VCConfig_Key")] TrSysVcconfigKey = 17,
    [pbr::OriginalName("TK_A_Master_Key")] TkAMasterKey = 18,
    [pbr::OriginalName("TK_A_OC_Key")] TkAOcKey = 19,
    [pbr::OriginalName("TK_A_BXP_Key")] TkABxpKey = 20,
    [pbr::OriginalName("TK_A_BEA_Key")] TkABeaKey = 21,
    [pbr::OriginalName("TK_A_VS_Key")] TkAVsKey = 22,
    [pbr::OriginalName("TK_A_VSPROG_Key")] TkAVsprogKey = 23,
    [pbr::OriginalName("TK_A_VSVN_Key")] TkAVsvnKey = 24,
    [pbr::OriginalName("TK_A_Service_Key")] TkAServiceKey = 25,
    [pbr::OriginalName("TK_A_MCUMEM_Key")] TkAMcumemKey = 26,
    [pbr::OriginalName("TK_A_MCUOC_Key")] TkAMcuocKey = 27,
    [pbr::OriginalName("TK_A_MCUSAM_Key")] TkAMcusamKey = 28,
    [pbr::OriginalName("BXP_A_OC_Key")] BxpAOcKey = 29,
    [pbr::OriginalName("BXP_A_VS_Key")] BxpAVsKey = 30,
    [pbr::OriginalName("BXP_A_Service_Key")] BxpAServiceKey = 31,
    [pbr::OriginalName("BXP_A_MEM_Key")] BxpAMemKey = 32,
    [pbr::OriginalName("BXPFE_A_Master_Key")] BxpfeAMasterKey = 33,
    [pbr::OriginalName("BXPFE_A_OC_Key")] BxpfeAOcKey = 34,
    [pbr::OriginalName("BXPFE_A_VS_Key")] BxpfeAVsKey = 35,
    [pbr::OriginalName("BXPFE_A_Service_Key")] BxpfeAServiceKey = 36,
    [pbr::OriginalName("BXPFE_A_Linux_Key")] BxpfeALinuxKey = 37,
    [pbr::OriginalName("BXPFE_A_MCUOC_Key")] BxpfeAMcuocKey = 38,
    [pbr::OriginalName("BXPFE_A_MCUSAM_Key")] BxpfeAMcusamKey = 39,
    [pbr::OriginalName("BXPFE_A_MCUMEM_Key")] BxpfeAMcumemKey = 40,
    [pbr::OriginalName("SE_A_OC_Key")] SeAOcKey = 41,
    [pbr::OriginalName("SE_A_VS_Key")] SeAVsKey = 42,
    [pbr::OriginalName("SE_A_Service_Key")] SeAServiceKey = 43,
    [pbr::OriginalName("SE_A_TK_Key")] SeATkKey = 44,
    [pbr::OriginalName("TAP_A_Master_Key")] TapAMasterKey = 45,
    [pbr::OriginalName("TAP_A_OC_Key")] TapAOcKey = 46,
    [pbr::OriginalName("TAP_A_VS_Key")] TapAVsKey = 47,
    [pbr::OriginalName("TAP_A_Service_Key")] TapAServiceKey = 48,
    [pbr::OriginalName("TAP_A_MCUOC_Key")] TapAMcuocKey = 49,
    [pbr::OriginalName("TAP_A_MCUSAM_Key")] TapAMcusamKey = 50,
    [pbr::OriginalName("TAP_A_MCUMEM_Key")] TapAMcumemKey = 51,
    [pbr::OriginalName("ZKZ_A_OC_Key")] ZkzAOcKey = 52,
    [pbr::OriginalName("ZKZ_A_VS_Key")] ZkzAVsKey = 53,
    [pbr::OriginalName("ZKZ_A_Service_Key")] ZkzAServiceKey = 54,
    [pbr::OriginalName("ZKZ_A_ExtService_Key")] ZkzAExtServiceKey = 55,
    [pbr::OriginalName("ZKZ_A_MEM_Key")] ZkzAMemKey = 56,
    [pbr::OriginalName("ZKZ_A_ZKZ_Key")] ZkzAZkzKey = 57,
    [pbr::OriginalName("PIN_A_OC_Key")] PinAOcKey = 58,
    [pbr::OriginalName("PIN_A_VS_Key")] PinAVsKey = 59,
    [pbr::OriginalName("PIN_A_Service_Key")] PinAServiceKey = 60,
    [pbr::OriginalName("PIN_A_TK_Key")] PinATkKey = 61,
    [pbr::OriginalName("LES_A_Master_Key")] LesAMasterKey = 62,
    [pbr::OriginalName("LES_A_OC_Key")] LesAOcKey = 63,
    [pbr::OriginalName("LES_A_VS_Key")] LesAVsKey = 64,
    [pbr::OriginalName("LES_A_ZKZ_Key")] LesAZkzKey = 65,
    [pbr::OriginalName("LES_A_Service_Key")] LesAServiceKey = 66,
    [pbr::OriginalName("LES_A_MCUOC_Key")] LesAMcuocKey = 67,
    [pbr::OriginalName("LES_A_MCUSAM_Key")] LesAMcusamKey = 68,
    [pbr::OriginalName("LES_A_MCUMEM_Key")] LesAMcumemKey = 69,
    /// <summary>
    /// From here the numbers leave declaration order: RELAIS takes 85 to 87 for its first three
    /// keys and 70 for its TK key, filling the gap left after LES ends at 69.
    /// </summary>
    [pbr::OriginalName("RELAIS_A_OC_Key")] RelaisAOcKey = 85,
    [pbr::OriginalName("RELAIS_A_VS_Key")] RelaisAVsKey = 86,
    [pbr::OriginalName("RELAIS_A_Service_Key")] RelaisAServiceKey = 87,
    [pbr::OriginalName("RELAIS_A_TK_Key")] RelaisATkKey = 70,
    /// <summary>
    /// BEA numbers are not in declaration order either: Master is 71, the MCU keys are 73, 74 and
    /// 72, and the other keys are 75 to 79, so go by value, not by position in the list.
    /// </summary>
    [pbr::OriginalName("BEA_A_Master_Key")] BeaAMasterKey = 71,
    [pbr::OriginalName("BEA_A_OC_Key")] BeaAOcKey = 75,
    [pbr::OriginalName("BEA_A_TAP_Key")] BeaATapKey = 76,
    [pbr::OriginalName("BEA_A_VS_Key")] BeaAVsKey = 77,
    [pbr::OriginalName("BEA_A_VSPROG_Key")] BeaAVsprogKey = 78,
    [pbr::OriginalName("BEA_A_Service_Key")] BeaAServiceKey = 79,
    [pbr::OriginalName("BEA_A_MCUOC_Key")] BeaAMcuocKey = 73,
    [pbr::OriginalName("BEA_A_MCUSAM_Key")] BeaAMcusamKey = 74,
    [pbr::OriginalName("BEA_A_MCUMEM_Key")] BeaAMcumemKey = 72,
    /// <summary>
    /// ALLG keys continue at 80 to 84 after the BEA block, which makes 87, held by a RELAIS key,
    /// the highest value overall.
    /// </summary>
    [pbr::OriginalName("ALLG_A_ACT_Key")] AllgAActKey = 80,
    [pbr::OriginalName("ALLG_A_ACTCARD_Key")] AllgAActcardKey = 81,
    [pbr::OriginalName("ALLG_A_DB_Key")] AllgADbKey = 82,
    [pbr::OriginalName("ALLG_SYS_BDE_Key")] AllgSysBdeKey = 83,
    /// <summary>
    /// Alias for value 83; PreferredAlias = false tells protobuf to format 83 with the first
    /// entry's name, while in plain .NET both names parse to 83 and Enum.ToString may return
    /// either.
    /// </summary>
    [pbr::OriginalName("ALLG_SYS_BDE_Key", PreferredAlias = false)] BdeKey = 83,
    [pbr::OriginalName("ALLG_SYS_BDESign_Pub_Key")] AllgSysBdesignPubKey = 84,
}

#endregion
