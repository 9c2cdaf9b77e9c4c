/*
 * Holds a telegram's identifier, code, name, status and external-system value as plain get/set
 * properties, with no checks or change notification.
 */
namespace CD06
{
	public class Telegram
	{
		private string telID;
		private string telCode;
		private string telName;
		/// <summary>
		/// Status is 0 until something sets it.
		/// </summary>
		private int telStatus=0;
		private string exSystem;

		public string TelID
		{
			get{return telID;}
			set
			{
				telID=value;
			}
		}

		public string TelCode
		{
			get{return telCode;}
			set
			{
				telCode=value;
			}
		}

		public string TelName
		{
			get{return telName;}
			set
			{
				telName=value;
			}
		}

		public int TelStatus
		{
			get{return telStatus;}
			set
			{
				telStatus=value;
			}
		}

		public string ExSystem
		{
			get{return exSystem;}
			set
			{
				exSystem=value;
			}
		}
	}
}
