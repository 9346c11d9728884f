/*
 * Recolors a Spine skeleton on this object. Start sets the whole skeleton's red channel, and
 * changeColor tints only the slots listed by name with the inspector color. That color defaults to
 * half-transparent black.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestEnemyColor : MonoBehaviour
{
    public List<string> slots = new List<string>();
    public Color color = new Color( 0, 0, 0, .5f );
	void Start ()
    {
        ChangeColor1();
	}

    /// <summary>
    /// Each listed name is compared with every slot's data name, so a name that appears twice in
    /// the list simply applies the same color twice.
    /// </summary>
    void changeColor()
    {
        SkeletonAnimation skeletonAnimation = GetComponent<SkeletonAnimation>();
        foreach ( string slotName in slots )
        {
            foreach ( Spine.Slot slot in skeletonAnimation.skeleton.slots )
            {
                if ( slotName.Equals( slot.data.name ) )
                {
                    slot.R = color.r;
                    slot.G = color.g;
                    slot.B = color.b;
                    slot.A = color.a;
                }
            }
        }
    }

    void ChangeColor1()
    {
        Spine.Skeleton skeleton = GetComponent<SkeletonAnimation>().skeleton;
        skeleton.r = 255f;
    }
	
}
