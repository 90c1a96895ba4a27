// Plain stand-in for the Spine runtime's SkeletonAnimation (a renderer that can't be had here): a
// component that only keeps the name of the animation it is asked to play.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName { get; set; }
    }
}
