// Stand-in for the ConsoliAds ad service: each ad request is printed to standard output.
public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void ShowBanner(int index)
	{
		System.Console.WriteLine("ad: banner " + index);
	}

	public void HideBanner()
	{
		System.Console.WriteLine("ad: hide banner");
	}

	public void ShowInterstitial(int index)
	{
		System.Console.WriteLine("ad: interstitial " + index);
	}

	public void setAdNetworkQueueType(AdNetworkQueueType type)
	{
		System.Console.WriteLine("ad: queue " + type);
	}
}

public enum AdNetworkQueueType
{
	Priority
}
