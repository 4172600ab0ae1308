// Stand-in for the MoPub ad service's state (not rebuilt here): no interstitial ever loads.
public class MoPubManager
{
	public enum INTERSTITIAL_STATES { MP_INTER_AD_NOT_LOADED, MP_INTER_AD_SUCCESS }

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE => INTERSTITIAL_STATES.MP_INTER_AD_NOT_LOADED;
}
