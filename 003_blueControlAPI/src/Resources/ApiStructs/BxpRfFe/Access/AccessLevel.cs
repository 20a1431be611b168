namespace blueControlAPI.Resources.ApiStructs.BxpRfFe.Access;

using System.CodeDom.Compiler;
using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

#region Enums

/// <summary>
/// All important access levels of the user <br />
/// Levels higher in this list have the higher access level <br />
/// Levels lower in this list will always have, all the rights of the higher access level
/// </summary>
/// <remarks>Important: The order of the enum values is very important!</remarks>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
public enum AccessLevel : int
{
	/// <summary>
	/// There is no authentication <br />
	/// Do NOT use <br />
	/// ONLY USE internally!
	/// </summary>
	None,

	/// <summary>
	/// Service Access
	/// </summary>
	Service,

	/// <summary>
	/// Linux Access
	/// </summary>
	Linux,

	/// <summary>
	/// Visual Studio Access / Source Code Access
	/// </summary>
	VS,

	Abfuller,

	Admin,

	AdminKey,

	AuditKey,

	Backup,

	Blaulicht,

	CompCheck,

	Elektriker,

	FirmwareUpdate,

	Level0,

	Level1,

	Level10,

	Level20,

	Level8,

	Maintenance,

	MasterAdmin,

	MasterKey,

	Mechaniker,

	ProdScreen,

	ROT1,

	ROT2,

	ReadData,

	RoDisplay,

	Root,

	System,

	Techniker,

	User,

	UserDev,

	UserFullAccess,

	UserProdAccess,

	UserService,

	Wascher,

	WriteCustData,

	WriteData,

}

/// <summary>
/// Current State / Component of the current BxpRf
/// </summary>
[GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
public enum ComponentState
{
	/// <summary>
	/// Manufacturing System
	/// </summary>
	FertigungsAnlage,

	/// <summary>
	/// Blank System
	/// </summary>
	RohlingAnlage,

	/// <summary>
	/// Customer System
	/// </summary>
	KundenAnlage,
}

#endregion // Enums
