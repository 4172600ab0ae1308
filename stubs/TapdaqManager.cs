// Stand-in for the Tapdaq ad service's placements (not rebuilt here).
public class TapdaqManager
{
	public TapdaqAd PH2_Ad = new TapdaqAd();
}
