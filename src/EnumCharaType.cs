/// <summary>
/// Character types; Animation_Manager uses each name as the prefix of a stand sprite name.
/// </summary>
public enum EnumCharaType
{
	Nolmal_1,
	Nolmal_2,
	Nolmal_3,
	Nolmal_4,
	Nolmal_5,
	Nolmal_6
}
