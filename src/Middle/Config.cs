/*
 * Process-wide settings object, created lazily through Instance, whose constructor loads sound,
 * music, vibration, ad-block, buy-all, update, restore and rate flags from storage. Setters cache
 * the value and write it back; the sound, music and vibration setters also fill PlatformEvent's
 * analytic category, action and label and then invoke its event, and the music setter also turns
 * menu music on or off. BuyAll, Update1 and Restore getters re-read storage each time, while the
 * other getters return the cached field. MiddleDelivery forwards its audio and slot-count calls
 * here.
 */
using Data;

namespace Middle
{
	public class Config
	{
		private bool isSoundOn;
		private bool isMusicOn;
		private bool isVibrationOn;
		private bool isBlockAd;
		private bool isBuyAll;
		private bool isRestore;
		private bool isUpdate1;
		private bool isRate;

		private static Config instance;

		/// <summary>
		/// Backing value for GetSlotCount and SetSlotCount, starting at 3; it is separate from the
		/// SlotCount auto-property, which starts at 0.
		/// </summary>
		private int slotCount = 3;

		public Config()
		{
			isSoundOn = DataDelivery.Instance.ReadSound();
			isMusicOn = DataDelivery.Instance.ReadMusic();
			isVibrationOn = DataDelivery.Instance.ReadVibrate();
			isBlockAd = DataDelivery.Instance.ReadBlockAd();
			isBuyAll = DataDelivery.Instance.ReadBuyAll();
			isUpdate1 = DataDelivery.Instance.ReadUpdate1();
			isRestore = DataDelivery.Instance.ReadRestore();
			// Rate is read from ReadWriteData, unlike the other flags, which come from
			// DataDelivery.
			isRate = ReadWriteData.Instance.ReadRate();
        }


        public bool IsReadedSlotData { get; set; }

        public int SlotCount { get; set; }

        public int LineCount { get; set; }

        public int MapCount { get; set; }

        public int PixelPerUnit { get; set; }

        public int ItemCount { get; set; }

        public static Config Instance
		{
			get
			{
				// The first access runs the constructor, so DataDelivery and ReadWriteData must be
				// usable by then.
				if (instance == null)
				{
					instance = new Config();
				}
				return instance;
			}
		}

		public bool Sound
		{
			get
			{
				return isSoundOn;
			}
			set
			{
				isSoundOn = value;
				DataDelivery.Instance.WriteSound(value);
				// Category, action and label are written to shared PlatformEvent fields and only
				// then is the event invoked, so these assignments must stay before Invoke.
				Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_SOUND;
				Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CHANGE;
				Singleton<PlatformEvent>.Instance.analyticLabelName = isSoundOn ? KeyAnalytics.LABE_SOUND_ON : KeyAnalytics.LABE_SOUND_OFF;
				Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
			}
		}

		public bool Music
		{
			get
			{
				return isMusicOn;
			}
			set
			{
				isMusicOn = value;
				DataDelivery.Instance.WriteMusic(isMusicOn);
				// Menu music follows the new value immediately, before the analytics fields are
				// set.
				if (isMusicOn)
				{
					MenuBackgroundMusic.Instance.TurnOn();
				}
				else
				{
					MenuBackgroundMusic.Instance.TurnOff();
				}
				Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_MUSIC;
				Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CHANGE;
				Singleton<PlatformEvent>.Instance.analyticLabelName = isMusicOn ? KeyAnalytics.LABE_MUSIC_ON : KeyAnalytics.LABE_MUSIC_OFF;
				Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
			}
		}

		public bool Vibration
		{
			get
			{
				return isVibrationOn;
			}

			set
			{
				isVibrationOn = value;
				DataDelivery.Instance.WriteVibration(isVibrationOn);
				Singleton<PlatformEvent>.Instance.analyticCataloryName = KeyAnalytics.CATA_VIBRATE;
				Singleton<PlatformEvent>.Instance.analyticActionName = KeyAnalytics.ACTI_CHANGE;
				Singleton<PlatformEvent>.Instance.analyticLabelName = isVibrationOn ? KeyAnalytics.LABE_VIBRATE_ON : KeyAnalytics.LABE_VIBRATE_OFF;
				Singleton<PlatformEvent>.Instance.analyticEvent.Invoke();
			}
		}

		public bool BlockAds
		{
			get
			{
				return isBlockAd;
			}
			set
			{
				isBlockAd = value;
				DataDelivery.Instance.WriteBlockAds(value);
			}
		}

		public bool BuyAll
		{
			get
			{
				// Re-reads storage on every get, so writes made outside this class show up here.
				isBuyAll = DataDelivery.Instance.ReadBuyAll();
				return isBuyAll;
			}
			set
			{
				isBuyAll = value;
				DataDelivery.Instance.WriteBuyAll(value);
			}
		}

		public bool Update1
		{
			get
			{
				isUpdate1 = DataDelivery.Instance.ReadUpdate1();
                return isUpdate1;
			}
			set
			{
				isUpdate1 = value;
				DataDelivery.Instance.WriteUpdate1(value);
			}
		}

		public bool Restore
		{
			get
			{
				isRestore = DataDelivery.Instance.ReadRestore();
				return isRestore;
			}
			set
			{
				isRestore = value;
				DataDelivery.Instance.WriteRestore(value);
			}
		}

		public bool Rate
		{
			get
			{
				return isRate;
			}

			set
			{
				isRate = value;
				ReadWriteData.Instance.WriteRate();
			}
		}

		/// <summary>
		/// Updates the cached flags only; nothing is written to storage, no analytics event fires
		/// and menu music is not touched.
		/// </summary>
		public void SetAllValue(bool sound, bool music, bool vibration, bool blockAds)
		{
			isSoundOn = sound;
			isMusicOn = music;
			isVibrationOn = vibration;
			isBlockAd = blockAds;
		}

		public void SetAllValue(Slot slot)
        {

        }

		public int GetSlotCount()
        {
			return slotCount;
        }

		public void SetSlotCount(int slotCount)
        {
			this.slotCount = slotCount;
        }
    }
}
