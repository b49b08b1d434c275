// Stand-in for the racing game kit's AI racer: recovering the car only logs it.
using UnityEngine;

namespace RacingGameKit.Racers
{
	public class RGK_Racer_Basic_AI : MonoBehaviour
	{
		public void RecoverCar()
		{
			Debug.Log(gameObject.name + " recovered");
		}
	}
}
