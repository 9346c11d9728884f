/*
 * Lazily creates one shared instance and holds no other state; the setter can swap or clear it,
 * and a cleared instance is recreated on the next read.
 */
using UnityEngine;

namespace MainMenu
{
    public class MainMenuDelivery  {

        private static MainMenuDelivery instance;

        public static MainMenuDelivery Instance
        {
            get { if (instance==null)
                { instance = new MainMenuDelivery(); }
                return instance; }
            set { instance = value; }
        }
    }
}
