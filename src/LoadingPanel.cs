/*
 * Full-screen fade mask: opening fades the mask image from clear to opaque, CloseSelf fades it
 * back out and then hides the panel, and the end of the hide closes it.
 */
using DG.Tweening;
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LoadingPanel : AbstractAnimPanel
    {
        [SerializeField] Image m_ImgMask;

        protected override void OnUIInit()
        {
            base.OnUIInit();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            m_ImgMask.DOKill();
            m_ImgMask.color = Color.clear;
            float time = 1.0f;
            if(args!=null && args.Length > 0)
            {
                // An optional first argument sets the fade-in duration in seconds and is parsed
                // from its string form. Without it the fade lasts 1 second.
                time = float.Parse(args[0].ToString());
            }
            m_ImgMask.DOFade(1.0f, time);
        }

        public void CloseSelf(float duration)
        {
            m_ImgMask.DOKill();
            m_ImgMask.DOFade(0.0f, duration).OnComplete(()=> { HideSelfWithAnim(); });
        }

        protected override void OnPanelShowComplete()
        {
            base.OnPanelShowComplete();
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
