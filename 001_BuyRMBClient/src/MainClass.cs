using System;

namespace BuyRMBClient
{
	public class MainClass
	{
		public static MainClass _mainClass = null;

		private MainClass()
		{
			
		}

		/// <summary>
		/// Creates the instance on first call and returns that same object afterwards, since the
		/// private constructor blocks outside construction.
		/// </summary>
		public static MainClass GetInstence()
		{
			if(_mainClass == null)
			{
				_mainClass = new MainClass();
			}
			return _mainClass;
		}

		/// <summary>
		/// Each event stays null until a handler is added.
		/// </summary>
		public event Action<string> BuyWPSuccess;
		public event Action BuyWPFail;
		public event Action<string,string,string> BuyPayPalSuccess;
		public event Action BuyPayPalFail;

		public void BuyWP(string key)
		{

		}

		public void BuyPayPal(string ID,int price,string name,string text,string symbol)
		{

		}
	}
}
