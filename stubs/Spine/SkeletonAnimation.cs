/*
 * Stand-in for the Spine runtime (animation is not rebuilt): the component that names the
 * animation playing and whether it loops. state.SetAnimation sets those same two fields.
 */
public class SkeletonAnimation : UnityEngine.MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;
	public string animationName;
	public bool loop;

	private Spine.AnimationState animationState;

	// Made on first use, and again on a copy from Instantiate, whose copied state is still bound to
	// the original component.
	public Spine.AnimationState state
	{
		get
		{
			if (animationState == null || animationState.owner != this)
				animationState = new Spine.AnimationState(this);
			return animationState;
		}
	}
}
