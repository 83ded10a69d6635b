/// <summary>
/// Store page links held as public static strings that any script can read or reassign at runtime.
/// </summary>
public class AdNetworkID_Android
{
	public static string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Syrinia";
	public static string RateApp_URL = "https://play.google.com/store/apps/details?id=com.syrinia.highschool.cafe.manager";
}
