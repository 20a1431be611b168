namespace blueControlAPI.Resources.ApiStructs.Door.Access;

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
public enum AccessLevel
{
    None,
    Service,
    AnlageBXP,
    AnlageBEA,
    AnlageVS,
    AnlageVSProg,
    AnlageVSLokal,
    AnlageVNGlobal,
    AnlageVNViral,
}

[System.CodeDom.Compiler.GeneratedCode("blueControl.Backend.SourceGenerator.ApiStructs.ApiStructsFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
public enum ComponentState
{
    FertigungsAnlage,
    RohlingAnlage,
    KundenAnlage
}
