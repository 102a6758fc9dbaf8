/*
 * Sets the water look for the saved level and runs the level switch. SwitchLevel raises the level,
 * opens a loading panel and moves the boat out; when that move finishes the panel closes, the
 * water recolours to the new level over 0.5, the boat moves back and the fish are reset.
 * SwitchLevelComplete is sent only after the second boat move completes.
 */
using Qarth;
namespace SydaTia.Game
{
    public class LevelMgr : TSingleton<LevelMgr>
    {
        public void Init()
        {
            TMonoSingleton<EffectControl>.S.ChangeWaterColor(DataClassHandler<GameData>.data.nowLevel);
            TMonoSingleton<EffectControl>.S.ShowWaterNoise(false);
        }

        public void SwitchLevel()
        {
            // Raising the level first means the callback's ChangeWaterColor already reads the new
            // level.
            DataClassHandler<GameData>.data.AddLevel();
            TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.LoadingPanel, null, 2);
            TMonoSingleton<BoatMgr>.S.MoveBoat(true, 3, () => {
                CloseLoading();
                TMonoSingleton<EffectControl>.S.ChangeWaterColor(DataClassHandler<GameData>.data.nowLevel, 0.5f);
                TMonoSingleton<BoatMgr>.S.MoveBoat(false, 3, SwitchLevelCompleted);
                TMonoSingleton<FishMgr>.S.NewGame();
            });
        }

        private void CloseLoading()
        {
            var panel = TMonoSingleton<UIMgr>.S.FindPanel(UIID.LoadingPanel);
            if (panel != null) {
                (panel as LoadingPanel).CloseSelf(1);
            }
        }

        private void SwitchLevelCompleted()
        {
            TSingleton<EventSystem>.S.Send(EventID.SwitchLevelComplete);
        }
    }
}
