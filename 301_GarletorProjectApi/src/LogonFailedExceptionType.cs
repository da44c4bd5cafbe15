/*
 * Lists the kinds of failed logon: general, invalid username, invalid password, or invalid rights.
 */
namespace Garletor.ProjectApi
{
	public enum LogonFailedExceptionType
	{
		General,
		InvalidUsername,
		InvalidPassword,
		InvalidRights
	}
}
