/*
 * Parses the digits after a bullet tag's first seven characters into the id and level of a
 * BulletTag.
 */
using UnityEngine;

public class GameObjectTag {
	
    public GameObjectTag() {

    }
    public static BulletTag BulletTagProcess(string tag) {
        int totalCharacter = 7;
        // Example: a suffix of 1203 gives id 1203/100 = 12 and level 1203%5 = 3.
        int weaponTotalInfo = int.Parse(tag.Substring(totalCharacter));
        int id = weaponTotalInfo / 100;
        int level = weaponTotalInfo % 5;
        return new BulletTag(id, level);
    }
}
