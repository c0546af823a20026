/*
 * Stand-in for the Spine runtime (animation is not rebuilt): an animation's name and length in
 * seconds.
 */
namespace Spine
{
	public class Animation
	{
		public string name;
		public float duration;

		public Animation(string name, float duration)
		{
			this.name = name;
			this.duration = duration;
		}
	}
}
