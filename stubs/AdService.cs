// Stand-in for the ad service: it shows no ads and only records what it was asked.
public static class AdService {
	public static int FullScreenVideosAsked;
	public static int BannerHidesAsked;

	public static void ShowFullScreenVideo () { FullScreenVideosAsked++; }
	public static void HideBanner () { BannerHidesAsked++; }
}
