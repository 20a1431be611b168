namespace blueControlAPI.Resources.ApiStructs.Door.CmdList;

using blueControlAPI.Resources.ApiStructs.Door.Access;
using System.Collections.Generic;

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum VariableSystemData : byte
{
	WriteCounter = 0,
	SettingTimeUtc = 1,
	HotelVersion = 2,
	BatteryInfo = 3,
	LastVnEventStatusNumberOfAccessAttemptsAccessMediumTimeUtc = 4,
	LastBatteryChangeNumberOfAccessAttemptsAccessMedium = 5,
	LastBatteryChangeTimeUtc = 6,
	OverallTkEventCount = 7,
	NumberOfAccessAttemptsAccessMedium = 8,
	TimeOfLastActivePhase = 9,
	Reserved1 = 10,
	NumberOfInternalResistanceOverrunsVoltageUnderruns = 11,
	BadBatteryDetected = 12,
	NumberOfTranspProcessingsInternalRf = 13,
	NumberOfTranspProcessingsInternalRfLastBatteryTestTkEvent = 14,
	EventGroup = 15,
	EmcCounter = 16,
	AmountOfChargeWithdrawSinceTheLastBatteryChangeinMAs = 17,
	AmountOfChargeWithdrawSinceTheLastBatteryChangeinUAs = 18,
	EventListsLevelReachedFlags = 19,
	EventListLevelReachedVnEventCounter = 20,
	Reserved13 = 21,
	Reserved14 = 22,
	Reserved15 = 23,
	Reserved16 = 24,
	Reserved17 = 25,
	Reserved18 = 26,
	Reserved19 = 27,
	Reserved20 = 28,
	Reserved21 = 29,
	Reserved22 = 30,
	Reserved23 = 31,
	Reserved24 = 32,
	Reserved25 = 33,
	Reserved26 = 34,
	Reserved27 = 35,
	Reserved28 = 36,
	Reserved29 = 37,
	Reserved30 = 38,
	Reserved31 = 39,
	Reserved32 = 40,
	Reserved33 = 41,
	Reserved34 = 42,
	Reserved35 = 43,
	Reserved36 = 44,
	Reserved37 = 45,
	Reserved38 = 46,
	Reserved39 = 47,
	Reserved40 = 48,
	Reserved41 = 49,
	Reserved42 = 50,
	Reserved43 = 51,
	Reserved44 = 52,
	Reserved45 = 53,
	Reserved46 = 54,
	Reserved47 = 55,
	Reserved48 = 56,
	Reserved49 = 57,
	Reserved50 = 58,
	Reserved51 = 59
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal static class Service
{
	public const byte Id = 5;
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum StandardList : byte
{
	DstInterval = 0,
	PermissionActuator1 = 1,
	PermissionActuator2 = 2,
	TimeProfiles = 3,
	IndividualAccesses = 4,
	DayChanging = 5,
	GroupAccessActuator1 = 6,
	GroupAccessActuator2 = 7,
	TransactionsLocal = 8,
	TransactionsGlobal = 9,
	TransactionsViral = 10,
	DayChangingIndex = 11,
	DFGCalendar = 13,
	FreeChoiceOfLocker = 14
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum Actuator : byte
{
	Actuator1 = 0,
	Actuator2 = 1
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum EventList : byte
{
	Access = 0,
	Time = 1,
	Memory = 2,
	Hardware = 3,
	Power = 4,
	Programming = 5,
	Reset = 6,
	Update = 7,
	Others = 8,
	Development = 9
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum OffsetRelation : byte
{
	RelativeToNewestEvent = 0,
	RelativeToOldestEvent = 1
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum KeyMainKs : byte
{
	DivTkAMasterKey = 0,
	DivTkAOcKey = 1,
	DivTkAMcuSamKey = 2,
	TrATkXAKey = 3,
	DivSeATkKey = 11,
	DivTkABxpKey = 4,
	DivTkABeaKey = 5,
	DivTkAVsKey = 6,
	DivTkAVsProgKey = 7,
	DivTkAVsVnKey = 8,
	DivTkAServiceKey = 9,
	DivTkAVsKeyWssp = 12,
	DivTKAServiceKeyWssp = 13,
	DivPinATkKey = 14,
	DivRelaisATkKey_RelaisBox1 = 15,
	DivRelaisATkKey_RelaisBox2 = 16,
	DivRelaisATkKey_RelaisBox3 = 17
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum KeyMcuKs : byte
{
	DivTkAMcuOcKey = 1,
	DivTkAMcuSamKey = 2,
	DivTkAMcuMemKey = 3,
	TrATkXAKey = 4
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum Bool : byte
{
	False = 0,
	True = 1
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum ImageFullId : byte
{
	Dauerfreigabe = 0,
	SchluesselDefekt = 1,
	Loading = 2,
	Cytanex = 3,
	Blueevo = 4,
	Custom = 5,
	EmaAktiv = 6,
	EmaAlarm = 7,
	EmaInaktiv = 8,
	BusFehler = 9,
	Sabotage = 10,
	BeaBattery = 11
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
internal enum ImageHalfId : byte
{
	TuerBerechtigt = 0,
	TuerNichtBerechtigt = 1,
	TuerRolliBerechtigt = 2,
	TuerRolliNichtBerechtigt = 3,
	SchrankeBerechtigt = 4,
	SchrankeNichtBerechtigt = 5,
	AufzugBerechtigt = 6,
	AufzugNichtBerechtigt = 7,
	PowerBerechtigt = 8,
	PowerNichtBerechtigt = 9,
	Dauerfreigabe = 10
}

public interface IApiDoorCmdData
	: ICmdData, IData
{
	IReadOnlySet<AccessLevel> GetAccessLevelsFor(ComponentState componentState);
}

public interface IApiDoorCmdData<out T>
	: IApiDoorCmdData, ICmdData<T>, IData<T>
{
}

public interface IApiDoorRespData
	: IRespData, IData
{
}

public interface IApiDoorRespData<out T>
	: IApiDoorRespData, IRespData<T>, IData<T>
{
}
