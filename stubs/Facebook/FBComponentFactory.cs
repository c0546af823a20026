/*
 * Stand-in for the Facebook SDK's loader (sign-in is not rebuilt): finds components on the SDK's
 * own object, made on first use and kept across scene loads, adding one when asked.
 */
using UnityEngine;

namespace Facebook
{
	public enum IfNotExist
	{
		AddNew,
		ReturnNull
	}

	public static class FBComponentFactory
	{
		private static GameObject sdkObject;

		internal static GameObject getSdkObject()
		{
			if (!sdkObject)
			{
				sdkObject = new GameObject("FacebookSDK");
				Object.DontDestroyOnLoad(sdkObject);
			}
			return sdkObject;
		}

		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
		{
			GameObject go = getSdkObject();
			T component = go.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew)
				component = go.AddComponent<T>();
			return component;
		}

		internal static void Reset()
		{
			sdkObject = null;
		}
	}
}
