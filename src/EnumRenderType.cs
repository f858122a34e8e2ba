/// <summary>
/// Layer choice for NGUI_Render; Program makes Front for Flomt and Back for Back.
/// </summary>
public enum EnumRenderType
{
	None,
	Flomt,
	Back
}
