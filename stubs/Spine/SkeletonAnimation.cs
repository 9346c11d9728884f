// Stand-in for Spine's SkeletonAnimation component (Spine runtime, not available here).
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public string AnimationName;
    public bool loop;

    [System.NonSerialized]
    private Spine.AnimationState animationState = new Spine.AnimationState();
    /// <summary>
    /// This skeleton has no slots, while Spine builds them from skeleton data.
    /// </summary>
    private Spine.Skeleton skeletonInstance = new Spine.Skeleton();

    public Spine.AnimationState state
    {
        get { return animationState; }
    }

    public Spine.Skeleton skeleton
    {
        get { return skeletonInstance; }
    }

    private void Start()
    {
        if (!string.IsNullOrEmpty(AnimationName))
        {
            animationState.SetAnimation(0, AnimationName, loop);
        }
    }

    private void Update()
    {
        animationState.Update(Time.deltaTime);
    }
}
