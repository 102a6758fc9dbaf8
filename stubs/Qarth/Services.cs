// Replacement for the Qarth framework (devices and services): sound, billing (answers unpaid), store page; nothing leaves the program.

namespace Qarth
{
	public class AudioMgr : TMonoSingleton<AudioMgr>
	{
		public void PlaySound(string soundName)
		{
		}
	}

	public static class SoundButton
	{
		public static string defaultClickSound = "sound_click";
	}

	public class PurchaseMgr : TMonoSingleton<PurchaseMgr>
	{
		// There is no store here: the purchase is refused as unpaid.
		public bool DoPurchase(TDPurchase item)
		{
			Log.w("purchase refused: unpaid");
			return false;
		}
	}

	public class SocialMgr : TSingleton<SocialMgr>
	{
		public void RecordOpenRatePanel()
		{
			Log.i("SocialMgr: rate panel shown");
		}

		public void OpenMarketRatePage()
		{
			Log.i("SocialMgr: no store page here");
		}
	}
}
