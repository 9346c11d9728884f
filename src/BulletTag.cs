public class BulletTag
{
	public int id;
	public int level;

	public BulletTag (int id, int level)
	{
		this.id = id;
		this.level = level;
	}
}
