/*
 * A plain value record of one enemy entry: its time, id and gate, all set by the constructor.
 */
namespace Gameplay
{
	public struct EnemyData
	{
		public int time;
		public int id;
		public int gate;

		public EnemyData (int time, int id, int gate)
		{
			this.time = time;
			this.id = id;
			this.gate = gate;
		}
	}
}
