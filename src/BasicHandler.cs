/*
 * Empty public class in the game namespace, with no members or behavior.
 */
using UnityEngine;

namespace SydaTia.Game
{ 
    public class BasicHandler
    {

    }
}
