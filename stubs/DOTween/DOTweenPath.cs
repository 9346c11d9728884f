// Stand-in for DOTween Pro's DOTweenPath component (DOTween plug-in, not available here).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wps = new List<Vector3>();
        public PathType pathType = PathType.CatmullRom;

        [System.NonSerialized]
        private Tween pathTween;

        public Tween tween
        {
            get
            {
                if (pathTween == null)
                {
                    // The tween is built paused on first read and lasts one second, unlike
                    // DOTweenPath's settable duration.
                    Tweener t = ShortcutExtensions.CreatePath(transform, wps.ToArray(), 1, pathType, PathMode.TopDown2D);
                    t.path.SetStart(transform.position);
                    t.playing = false;
                    pathTween = t;
                }
                return pathTween;
            }
        }
    }
}
