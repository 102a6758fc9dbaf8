/*
 * Floating score label that credits the score as coins, then grows, drifts up and returns itself
 * to the panel's pool.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace SydaTia.Game
{
	using Qarth;

	public class ScoreTextHandler : WorldUIBindPos
	{
        [SerializeField]
        Text m_Text;
       
        public void Show(string score)
        {
            // Every Show credits the score as coins, so displaying a label also pays it out.
            PlayerInfoMgr.AddCoins(new BigInteger(score));
            m_Text.text = score.ToString();
           
            transform.DOScale(1.4f, 0.4f);
            transform
                .DOBlendableLocalMoveBy(new Vector3(0, 120, 0), 0.4f)
                .SetEase(Ease.Linear)
                .SetDelay(0.1f)
                .OnComplete(() => {
                    WorldUIPanel.S.RecycleScoreText(this);
                });
        }
       
 
    }
}
