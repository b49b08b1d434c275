// Stand-in for the racing game kit's car engine: its speed only.
namespace RacingGameKit.RGKCar
{
	public class RGKCar_Engine
	{
		public float SpeedAsKM;
	}
}
