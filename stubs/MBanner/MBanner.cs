// Stand-in for the ad banner plug-in: no ad is fetched or shown. It holds the banner's size in screen pixels, 0 while
// none shows; the host sets it.
public class MBanner {
	public static float width;
	public static float height;
}
