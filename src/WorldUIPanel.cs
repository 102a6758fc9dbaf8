/*
 * World-space panel that pools floating score labels and HP bars and hosts new-game and archive
 * buttons. OnUIInit publishes the instance through the static S and builds both pools, so the
 * create and recycle methods work only after it runs. Both kinds of element are parented under the
 * same root transform.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class WorldUIPanel : AbstractPanel
    {
        /// <summary>
        /// Static access used by ScoreTextHandler to recycle itself when its tween completes.
        /// </summary>
        public static WorldUIPanel S;

        [SerializeField] private ScoreTextHandler m_ScoreTextHandler;

        [SerializeField] private HPSliderHandler m_HpSliderHandler;

        [SerializeField] private Transform m_ScoreTextRoot;

        private GameObjectPool m_ScoreTextPool;

        private GameObjectPool m_HpSliderPool;

        [SerializeField]
        Button m_NewButton;

        [SerializeField]
        Button m_AcrhiveButton;

        protected override void OnUIInit()
        {
            S = this;
            // Both pools are built from the serialized prefab instances and share the UI pool
            // strategy.
            m_ScoreTextPool = TMonoSingleton<GameObjectPoolMgr>.S.CreatePool("ScoreTextPrefeb", m_ScoreTextHandler.gameObject, 40, 10,
                TSingleton<UIPoolStrategy>.S);
            this.m_HpSliderPool = TMonoSingleton<GameObjectPoolMgr>.S.CreatePool("HpSlider", m_HpSliderHandler.gameObject, 10, 2, TSingleton<UIPoolStrategy>.S);
            m_NewButton.onClick.AddListener(() => {
                TMonoSingleton<GameplayMgr>.S.NewGame();
            });
            m_AcrhiveButton.onClick.AddListener(()=> {
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.ArchivePanel);
            });
        }

        public ScoreTextHandler CreateScoreText(Transform target, string score)
        {
            ScoreTextHandler score_text = this.m_ScoreTextPool.Allocate().GetComponent<ScoreTextHandler>();
            score_text.transform.SetParent(m_ScoreTextRoot);
            // Only the target's position at this moment is copied, so the label stays put if the
            // target later moves.
            score_text.followPosition = target.position;
            score_text.Show(score);
            return score_text;
        }

        public HPSliderHandler CreateHpSlider(Transform target, int maxhp)
        {
            HPSliderHandler hp_slider = this.m_HpSliderPool.Allocate().GetComponent<HPSliderHandler>();
            hp_slider.transform.SetParent(m_ScoreTextRoot);
            // Unlike the score text, the slider follows the live transform.
            hp_slider.followTransform = target;
            hp_slider.Show(maxhp);
            return hp_slider;
        }

        /// <summary>
        /// Called from the score label's tween completion callback.
        /// </summary>
        public void RecycleScoreText(ScoreTextHandler score)
        {
            this.m_ScoreTextPool.Recycle(score.gameObject);
        }

        public void RecycleHpSlider(HPSliderHandler hp)
        {
            this.m_HpSliderPool.Recycle(hp.gameObject);
        }

    }
}
