public class AppEventHandler
{
#if UNITY_IOS || UNITY_ANDROID
	public static bool isiOSorAndroid = true;
#else
	public static bool isiOSorAndroid = false;
#endif
};
