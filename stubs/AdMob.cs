// Stand-in for the ad plug-in (never a real ad service): it only counts the interstitials asked for.
public class SA_Singleton<T> where T : new() {
	public static T instance { get; } = new T();
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController> {
	public int interstitials;
	public void ShowInterstitialAd() => interstitials++;
}
