namespace SydaTia.Game
{
	/// <summary>
	/// Game event ids; they start at 1, since RedPoint skips ids of 0 or less.
	/// </summary>
	public enum EventID
	{
		OnCoinsAdd = 1,
		OnGemAdd,
		MoneyNotEnough,
		OnCatch,
		OnCatchNewFish,
		OnBoxAdd,
		OnBoxRemove,
		OnCoreLvlAdd,
		OnGetCrew,
		RefeshCrew,
		RefeshEquip,
		OnLevelUp,
		SwitchLevelComplete,
		OnTaskAdd,
		OnTaskEventTrigger,
	}

	/// <summary>
	/// Panels; each opens the view named after its value.
	/// </summary>
	public enum UIID
	{
		LogoPanel = 1,
		WorldUIPanel,
		GamingPanel,
		OfflinePanel,
		LoadingPanel,
		CompassPanel,
		UpgradePanel,
		BonusPanel,
		SettingPanel,
		ArchivePanel,
		CrewPanel,
		EquipPanel,
		MotivationPanel,
	}

	public enum BoxTypeEnum
	{
		Coin,
	}

	public enum TaskStateEnum
	{
		UnComplete,
		Completed,
		Rewarded,
	}

	/// <summary>
	/// Keys of the Const table.
	/// </summary>
	public static class ConstType
	{
		public const string CREW_UNLOCK_BASE = "CREW_UNLOCK_BASE";
		public const string CREW_UNLOCK_ADD = "CREW_UNLOCK_ADD";
	}
}
