/// <summary>
/// The endless ("DM") stage, stage index 51, and whether its entrance has been shown this run.
/// </summary>
public static class Wave19
{
	public static bool isWasAtOpen;

	/// <summary> True while the chosen stage is the endless one. </summary>
	public static bool IsDm
	{
		get { return SaveLoadDataManager.SelectStageIndex == 51; }
	}

	public static void Open()
	{
		isWasAtOpen = true;
	}
}
