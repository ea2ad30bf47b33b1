// Stand-in for AdsManager, the ad networks behind the scripts' ad calls: it records which ad was asked for
// and shows none.
using System.Collections.Generic;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();
	public readonly List<string> asked = new List<string>();
	public void ShowHeyzappadd() => asked.Add("Heyzap");
	public void ShowUnityAdd() => asked.Add("Unity");
}
