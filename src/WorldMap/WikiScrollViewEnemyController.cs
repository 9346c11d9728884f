/*
 * Sizes the wiki enemy list to the enemy count reported by EnemyParameter.
 */
using Parameter;

namespace WorldMap
{
    public class WikiScrollViewEnemyController : WikiScrollView
    {
        protected override int GetItemsCount()
        {
            return EnemyParameter.Instance.GetNumberOfEnemy();
        }
    }
}
