/*
 * Stand-in for the Spine runtime (animation is not rebuilt): a skeleton's animations, in order.
 */
using System.Collections.Generic;

namespace Spine
{
	public class SkeletonData
	{
		public List<Animation> animations = new List<Animation>();

		// Null when no animation has that name.
		public Animation FindAnimation(string name)
		{
			foreach (Animation animation in animations)
			{
				if (animation.name == name)
					return animation;
			}
			return null;
		}
	}
}
