/*
 * Stand-in for the Spine runtime (animation is not rebuilt): the asset holding a skeleton's
 * animations. The scene builders make it from placeholder animations with names and durations.
 */
public class SkeletonDataAsset : UnityEngine.Object
{
	private Spine.SkeletonData skeletonData = new Spine.SkeletonData();

	public SkeletonDataAsset(params Spine.Animation[] animations)
	{
		if (animations != null)
			skeletonData.animations.AddRange(animations);
	}

	public Spine.SkeletonData GetSkeletonData(bool quiet)
	{
		return skeletonData;
	}
}
