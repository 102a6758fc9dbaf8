/*
 * Bonus entry that overrides both lifecycle hooks with empty bodies, adding nothing beyond the
 * base.
 */
namespace SydaTia.Game
{
    public class BoostsItem : BaseBonusItem
    {
        
        
        #region Init Methods

        public override void OnInit()
        {
        }

        public override void BeforeDestroy()
        {
        }

        #endregion Init Methods

        #region UI Event Methods

        #endregion UI Event Methods
        
        
    }
}
