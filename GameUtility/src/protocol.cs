/// <summary>
/// Command codes as ushort constants, in two consecutive runs: 0x0100 to 0x0103 for the CS_ names
/// and 0x0500 to 0x0507 for the SC_ names.
/// </summary>
public class protocol {
	public const ushort CS_Login = 0x0100;
	public const ushort CS_AccountRegister = 0x0101;
	public const ushort CS_CreateCharacter = 0x0102;
	public const ushort CS_CreateGeneral = 0x0103;
	public const ushort SC_LoginRes = 0x0500;
	public const ushort SC_AccountRegisterRes = 0x0501;
	public const ushort SC_CharacterInfo = 0x0502;
	public const ushort SC_CreateCharacterRes = 0x0503;
	public const ushort SC_CreateGeneralRes = 0x0504;
	public const ushort SC_GeneralList = 0x0505;
	public const ushort SC_PackageList = 0x0506;
	public const ushort SC_MapInfo = 0x0507;
}
