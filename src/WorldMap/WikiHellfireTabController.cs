/*
 * A wiki tab whose click only runs the base tab behavior.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiHellfireTabController : WikiTabController
    {
        public override void OnClick()
        {
            base.OnClick();
        }
    }
}
