// Stand-in of the game's door to the AdMob ad service, which is not rebuilt: it shows no ad and
// prints one line for each request.
using System;

public class admob_mannager {

	public static admob_mannager Instance = new admob_mannager();

	public void Showbanner(){
		Console.WriteLine("admob_mannager: banner ad requested");
	}

	public void ShowInstantiate(){
		Console.WriteLine("admob_mannager: interstitial ad requested");
	}
}
