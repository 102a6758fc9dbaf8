/*
 * Boots the gameplay and drives it each frame. InitGameplay builds the player data handler first,
 * which loads the save that the level, fish and boat managers read. It then registers the object
 * pools before FishMgr can spawn anything, initialises the other managers, opens the world and
 * gaming panels and checks for an offline reward. Update always ticks EntityMgr, but ticks FishMgr
 * and BoatMgr only once isInit is set at the end of InitGameplay. GameplayRoot starts the whole
 * chain after loading every table.
 */
using System;
using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
    public class GameplayMgr : TMonoSingleton<GameplayMgr>
    {
        private PlayerInfoMgr m_PlayerInfoMgr;
        private ResLoader m_Loader;
        public Transform trsRootEffect;
        public Transform trsRootEntity;        //Entities in here.

        bool isInit;

        #region Init
        public void InitGameplay()
        {
            // Constructing PlayerInfoMgr loads the saved GameData and turns on auto-save, so it
            // must come before the calls below that read DataClassHandler<GameData>.data.
            m_PlayerInfoMgr = new PlayerInfoMgr();
            TSingleton<UpgradeHandlerMgr>.S.InitAllHandler();
            // The loader is shared by the pools and by FishMgr and BoatMgr for their prefabs.
            m_Loader = ResLoader.Allocate("Game");

            InitGamePool();
            TSingleton<LevelMgr>.S.Init();
            TMonoSingleton<FishMgr>.S.Init(m_Loader);
            TMonoSingleton<BoatMgr>.S.Init(m_Loader);
            TSingleton<EquipMgr>.S.Init();
            TSingleton<CrewMgr>.S.Init();
            TSingleton<SkillMgr>.S.Init();

            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.WorldUIPanel);


            TSingleton<EventSystem>.S.Register(EngineEventID.OnApplicationPauseChange, OnGamePauseChange);
            TSingleton<EventSystem>.S.Register(EngineEventID.OnApplicationFocusChange, OnGameFocusChange);
            TMonoSingleton<UIMgr>.S.OpenPanel(UIID.GamingPanel);

            CheckTimeReward();

            TSingleton<TaskMgr>.S.Init();
            // Set last so Update does not tick FishMgr or BoatMgr before their Init has run.
            isInit = true;
        }

        protected void InitGamePool()
        {
            TMonoSingleton<EffectControl>.S.InitEffectControl(m_Loader);
            TMonoSingleton<FishMgr>.S.InitPool(m_Loader);

            
            var infoPrefab = m_Loader.LoadSync("InfoItemBase") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("InfoItemBase", infoPrefab, 30, 3);
        }
        #endregion

        int m_GameplayTimer = 0;

        /// <summary>
        /// Saves the current timestamp at once, then posts OnGameTimeRecord to the timer with 60
        /// and -1, keeping the returned id in m_GameplayTimer.
        /// </summary>
        public void StartTimeRecord()
        {
            TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(UIID.LogoPanel);
            OnGameTimeRecord(0);
            m_GameplayTimer = Timer.S.Post2Really(OnGameTimeRecord, 60, -1);
        }

        private void Update()
        {
            EntityMgr.S.Tick(Time.deltaTime);
            if (isInit) {
                TMonoSingleton<FishMgr>.S.Tick(Time.deltaTime);
                TMonoSingleton<BoatMgr>.S.Tick(Time.deltaTime);
            }
        }

        /// <summary>
        /// Resets fish first, then player coins and core data, then the boat.
        /// </summary>
        public void NewGame()
        {
            TMonoSingleton<FishMgr>.S.NewGame();
            PlayerInfoMgr.NewGame();
            TMonoSingleton<BoatMgr>.S.NewGame();
        }

        #region 游戏暂停和切换
        private void OnGamePauseChange(int key, params object[] args)
        {
            bool isPause = (bool)args[0];
            if (!isPause) {
                Log.i("Game Unpause.");
            }
        }

        private void OnGameFocusChange(int key, params object[] args)
        {
            bool hasFocus = (bool)args[0];
            if (hasFocus) {
                return;
            }
        }
        #endregion
        private void OnGameTimeRecord(int count)
        {
            // Each record stores the current timestamp as the last play time and saves the game
            // data, which CheckTimeReward compares against on the next start.
            DataClassHandler<GameData>.data.SetLastPlayTime(GameExtensions.GetTimeStamp());
            DataClassHandler<GameData>.Save();
        }

        private void CheckTimeReward()
        {
            // "0" means no play time was ever recorded, so no offline reward is checked.
            var time = DataClassHandler<GameData>.data.lastPlayTimeString;
            if (time != "0") {
                var epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                var stampTimeString = GameExtensions.GetTimeStamp();
                var stampTime = 0L;
                if (!string.IsNullOrEmpty(stampTimeString)) {
                    stampTime = long.Parse(stampTimeString);
                    // The value parsed from the current stamp is overwritten here by the saved
                    // play time, which is read as milliseconds since 1970.
                    long.TryParse(time, out stampTime);
                    var historyTime = epoch.AddMilliseconds(stampTime);
                    var plusTime = (int)(DateTime.Now - historyTime).TotalMinutes;
                    Log.i(plusTime);
                    // Only gaps of 5 whole minutes or more open the offline panel, which receives
                    // the minute count; a gap of 4 min 59 s truncates to 4 and shows nothing.
                    if (plusTime > 4) {
                        Log.i("from last time played: " + plusTime);
                        UIMgr.S.OpenPanel(UIID.OfflinePanel, plusTime);
                    }
                }
            }
            // Runs whether or not a reward was shown, and only after the check, because it
            // overwrites the saved last play time with now.
            StartTimeRecord();
        }
    }

    //控制进入游戏根节点的回调
    public class GameplayRoot : MonoBehaviour
    {
        bool m_IsGame = false;

        /// <summary>
        /// Loads every table, brings up the camera rig, then starts the gameplay.
        /// </summary>
        void Start()
        {
            TableLoader.Load(TDLanguageTable.metaData, TDConstTable.metaData, TDPurchaseTable.metaData,
                TDCarrierTable.metaData, TDCrewTable.metaData, TDEffectTable.metaData, TDEquipmentTable.metaData,
                TDFishTable.metaData, TDMapTable.metaData, TDQuestTable.metaData, TDUpgradeDataTable.metaData,
                TDUpgradeItemTable.metaData);
            TDQuestTable.InitQuest();
            TDUpgradeDataTable.InitData();
            TDUpgradeItemTable.InitItems();
            TMonoSingleton<GameCamMgr>.S.SetFollowState(false);
            TMonoSingleton<GameplayMgr>.S.InitGameplay();
            m_IsGame = true;
        }
    }
}
