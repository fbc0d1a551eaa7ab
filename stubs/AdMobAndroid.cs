// Plain stand-in for the AdMob Android plugin, which is not rebuilt: destroyBanner records that the banner
// is gone, so that a host can see it.
public class AdMobAndroid {
	public static bool bannerDestroyed;
	public static void destroyBanner(){
		bannerDestroyed = true;
	}
}
