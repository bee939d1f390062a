/*
 * Alarm sending actions for recipients; None is zero, the value of an unset field.
 */
namespace Ixvoto.Enums
{
	public enum RecipientsActionCode
	{
		None,
		SendFaxAlarm,
		SendSmsAlarm,
		SendEmailAlarm
	}
}
