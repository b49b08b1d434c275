// Stand-in for the analytics service, which is not rebuilt: each hit goes to the log.
using UnityEngine;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager>
{
	public void SendEventHit(string category, string action, string label, int value)
	{
		Debug.Log("Analytics " + category + " / " + action + " / " + label + " / " + value);
	}
}
