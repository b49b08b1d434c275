// Stand-in for the racing game kit's mobile car controller: its speed follows MobileUIController's pedals.
using System;
using UnityEngine;

namespace RacingGameKit.RGKCar.CarControllers
{
	public class RGKCar_C2_MobileRace : MonoBehaviour
	{
		public RGKCar_Engine CarEngine = new RGKCar_Engine();

		void Update()
		{
			MobileUIController controls = MobileUIController.Instance;
			float change = controls.uiBrakes ? -60f : controls.uiThrottle ? 20f : -10f;
			CarEngine.SpeedAsKM = Math.Max(0f, CarEngine.SpeedAsKM + change * Time.deltaTime);
		}
	}
}
