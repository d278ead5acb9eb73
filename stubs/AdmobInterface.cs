// Stand-in for the ad service: shows no ad.
public class AdmobInterface
{
    public static AdmobInterface instance = new AdmobInterface();

    public void ShowInterstitialIE() => System.Console.WriteLine("interstitial ad asked for");
}
