/*
 * A popup that activates or deactivates its whole GameObject after the base popup's open or close
 * step has run.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiPopupController : NGUIPopupController
    {
        public override void Close()
        {
            base.Close();
            gameObject.SetActive(false);
        }

        public override void Open()
        {
            base.Open();
            gameObject.SetActive(true);
        }
    }
}
