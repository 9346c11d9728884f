/*
 * A wiki scroll view whose item count is the number of towers reported by the tower parameters.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiScrollViewTowerController : WikiScrollView
    {
        protected override int GetItemsCount()
        {
            return Parameter.TowerParameter.Instance.GetNumberOfTower();
        }
    }
}
