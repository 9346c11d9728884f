/*
 * A wiki scroll view sized by the weapon count from the weapon parameters.
 */
using Parameter;

namespace WorldMap
{
    public class WikiScrollViewWeaponController : WikiScrollView
    {
        protected override int GetItemsCount()
        {
            return WeaponParameter.Instance.GetNumberOfWeapon();
        }
    }
}
