/*
 * Static registry for the user data, music and sound managers. provide stores one instance of each
 * kind, replacing any earlier one, and each getter returns null until its provide call has run.
 */
using UnityEngine;
using MibeNix;

public class ServiceLocator : MonoBehaviour {

	private static IUserDataManager m_oUserData_;
	private static IMusicManager m_oMusicManager_;
	private static IFXManager m_oFXManager_;


	public static void provide(IUserDataManager oUserData)
	{
		m_oUserData_ = oUserData;
	}
	
	public static void provide(IMusicManager oMusicManager)
	{
		m_oMusicManager_ = oMusicManager;
	}
	
	public static void provide(IFXManager oFXManager)
	{
		m_oFXManager_ = oFXManager;
	}
	
	public static IUserDataManager getUserData()
	{
		return m_oUserData_;
	}
	
	public static IMusicManager getMusicManager()
	{
		return m_oMusicManager_;
	}
	
	public static IFXManager getFXManager()
	{
		return m_oFXManager_;
	}
	
	


}
