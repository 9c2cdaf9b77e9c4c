/*
 * Holds one telegram item as plain get/set properties: its own identifier, a TelID string (the
 * same property name Telegram uses), and its name, sequence, description, length and type.
 */
namespace CD06
{
	public class TelegramItems
	{
		private string telItemID;
		private string telID;
		private string telItemName;
		/// <summary>
		/// Sequence, length and type default to 0 when unset, and no setter rejects negative
		/// values.
		/// </summary>
		private int telItemSeq;
		private string telItemDesc;
		private int telItemLenght;
		private int telItemType;

		public string TelItemID
		{
			get{return telItemID;}
			set
			{
				telItemID=value;
			}
		}

		public string TelID
		{
			get{return telID;}
			set
			{
				telID=value;
			}
		}

		public string TelItemName
		{
			get{return telItemName;}
			set
			{
				telItemName=value;
			}
		}

		public int TelItemSeq
		{
			get{return telItemSeq;}
			set
			{
				telItemSeq=value;
			}
		}

		public string TelItemDesc
		{
			get{return telItemDesc;}
			set
			{
				telItemDesc=value;
			}
		}

		public int TelItemLenght
		{
			get{return telItemLenght;}
			set
			{
				telItemLenght=value;
			}
		}

		public int TelItemType
		{
			get{return telItemType;}
			set
			{
				telItemType=value;
			}
		}
	}
}
