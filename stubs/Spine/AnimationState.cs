/*
 * Stand-in for the Spine runtime (animation is not rebuilt): SetAnimation sets what the owning
 * SkeletonAnimation plays, its animationName and loop. The track is not kept.
 */
namespace Spine
{
	public class AnimationState
	{
		internal SkeletonAnimation owner;

		internal AnimationState(SkeletonAnimation owner)
		{
			this.owner = owner;
		}

		public void SetAnimation(int trackIndex, Animation animation, bool loop)
		{
			owner.animationName = animation != null ? animation.name : null;
			owner.loop = loop;
		}
	}
}
