/*
 * Base component with empty virtual setup and teardown hooks that BonusPanel calls.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class BaseBonusItem : MonoBehaviour
    {
        public virtual void OnInit()
        {
        }
        
        public virtual void BeforeDestroy()
        {
        }
    }
}
