// Stand-in for the racing game kit's race types.
namespace RacingGameKit
{
	public enum RaceTypeEnum
	{
		Circuit,
		LapKnockout,
		TimeAttack
	}
}
