/// <summary>
/// Where GameData.LoadSetting downloads the tuning file from: the settings server on this machine
/// (see README). Tests point it at a file URL.
/// </summary>
public static class Custom_ID
{
	public static string SettingPath_Android = "http://localhost:8000/Settings.txt";
}
