/*
 * Abstract player profile type and the store that loads and saves it.
 */
namespace MibeNix
{
	public abstract class User
	{

		public User()
		{
		}
		
	}	
	
	
	public abstract class IUserDataManager
	{
		public abstract User getUser();

		public abstract void saveUser(User user);
	}
}
