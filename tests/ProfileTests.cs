/*
 * Each test checks how the player profile is saved and loaded, and how the platform loaders
 * register their Facebook implementation. A save is written through the user data service from
 * ServiceLocator, then read back with a new LithiumUserDataManager. The tests compare that second
 * copy field by field with the first, or check that a save carrying a different version number is
 * discarded in favour of the starting template.
 */
using System.IO;
using System.Linq;
using Facebook;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class ProfileTests : GameTest
{
	/// <summary>
	/// The save file the manager writes and reads. The first test asserts it is absent until the
	/// first save.
	/// </summary>
	static string file { get { return Path.Combine(Application.persistentDataPath, "savedata.json"); } }

	// Every field of the profile and of its six level records, in order.
	static string Dump(object o)
	{
		// LevelRecord fields are expanded in place without a prefix, so two dumps match only when
		// every profile and level value prints the same. Floats are compared through their printed
		// form.
		return string.Join(",", o.GetType().GetFields().Select(f => f.FieldType == typeof(LevelRecord) ? Dump(f.GetValue(o)) : f.Name + "=" + f.GetValue(o)));
	}

	[Fact]
	public void TemplateWithoutSaveThenSavedProfileIsReadBack()
	{
		Assert.False(File.Exists(file));
		Assert.True(user.hallWay.unlocked);
		Assert.False(user.classRoom.unlocked || user.gym.unlocked || user.playground.unlocked);
		LithiumUser u = user;
		u.tipperz = 11; u.hallPasses = 12; u.headStart = 13; u.boost = 14; u.shield = 15; u.magnet = 16; u.tokens = 17;
		u.totalDistance = 18.5f; u.totalTipperz = 19; u.timesDied = 20; u.totalTokens = 21; u.fortunesTold = 22;
		for (int i = 0; i < 6; i++)
		{
			LevelRecord r = u.getLevel(i);
			// Odd levels are unlocked and even ones locked, so both flag values must survive the
			// save. Fractions check that floats aren't rounded: for i = 3, distance is 33.5 and
			// totalDistance 63.25.
			r.unlocked = i % 2 == 1;
			r.distance = 30 + i + 0.5f; r.tipperz = 40 + i; r.tokens = 50 + i; r.totalDistance = 60 + i + 0.25f;
			r.totalTipperz = 70 + i; r.totalTokens = 80 + i; r.bossConquests = 90 + i; r.deaths = 100 + i;
		}
		ServiceLocator.getUserData().saveUser(u);
		Assert.True(File.Exists(file));
		// A fresh manager is used so that the profile comes from the file rather than from the
		// user already in memory.
		Assert.Equal(Dump(u), Dump(new LithiumUserDataManager().getUser()));
	}

	[Fact]
	public void SaveOfAnotherVersionIsReplacedByTheTemplate()
	{
		user.tipperz = 500;
		user.gym.unlocked = true;
		ServiceLocator.getUserData().saveUser(user);
		JSONNode old = JSON.Parse(File.ReadAllText(file));
		// The version is lowered to 0.1. The test then expects the 500 tipperz and the unlocked
		// gym to be dropped, and a later save to write version 0.2.
		old["version"].AsFloat = 0.1f;
		File.WriteAllText(file, old.ToString());
		LithiumUserDataManager manager = new LithiumUserDataManager();
		LithiumUser fresh = (LithiumUser)manager.getUser();
		Assert.Equal(0, fresh.tipperz);
		Assert.False(fresh.gym.unlocked);
		Assert.True(fresh.hallWay.unlocked);
		manager.saveUser(fresh);
		Assert.Equal(0.2f, JSON.Parse(File.ReadAllText(file))["version"].AsFloat);
	}

	static void Load<TLoader, TImplementation>() where TLoader : MonoBehaviour where TImplementation : MonoBehaviour
	{
		new GameObject("loader").AddComponent<TLoader>();
		// One frame lets the loader run. The implementation it records must be the very component
		// on the object named FacebookSDK.
		Host.Frame();
		Assert.IsType<TImplementation>(FB.FBLoaded.Implementation);
		Assert.Same(GameObject.Find("FacebookSDK").GetComponent<TImplementation>(), FB.FBLoaded.Implementation);
	}

	[Fact]
	public void FacebookLoadersRecordTheirPlatformsImplementation()
	{
		Load<AndroidFacebookLoader, AndroidFacebook>();
		Load<IOSFacebookLoader, IOSFacebook>();
		Load<CanvasFacebookLoader, CanvasFacebook>();
	}
}
