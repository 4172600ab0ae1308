// Stand-in for a Tapdaq ad placement (not rebuilt here): it never loads.
public class TapdaqAd
{
	public bool isloaded => false;
}
