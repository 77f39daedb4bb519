/*
 * Declares a one-method callback interface with a parameterless incentivizeUsers.
 */
namespace SelteMex
{
	internal interface IuserInIcentivizedCallback
	{
		void incentivizeUsers();
	}
}
