/*
 * Wraps the saved GameData for currency: constructing it loads the save and enables auto-save, and
 * the static members then read and change coins and gems through m_Data, sending an event for
 * every change or refused spend.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
    public class PlayerInfoMgr : DataClassHandler<GameData>
    {
        public PlayerInfoMgr()
        {
            DataClassHandler<GameData>.Load();
            EnableAutoSave();
        }

        public static EventSystem itemEventSystem = new EventSystem();
        public static DataDirtyRecorder dataDirtyRecorder = new DataDirtyRecorder();

        public static BigInteger playerCoins
        {
            get { return m_Data.GetCoins(); }
        }

        public static BigInteger playerGems
        {
            get { return m_Data.GetGems(); }
        }

        /// <summary>
        /// Only a spend that would drop the balance below zero is refused, with MoneyNotEnough
        /// carrying 0 for coins and 1 for gems; with 100 coins, AddCoins(-150) returns false and
        /// AddCoins(-100) succeeds. OnCoinsAdd carries true only for a positive count.
        /// </summary>
        public static bool AddCoins(BigInteger count)
        {
            if(count < 0 && playerCoins + count < 0) {
                TSingleton<EventSystem>.S.Send(EventID.MoneyNotEnough, 0);
                return false;
            }
            m_Data.AddGoldCount(count);
            TSingleton<EventSystem>.S.Send(EventID.OnCoinsAdd, count > 0);
            return true;
        }

        public static bool AddGems(BigInteger count)
        {
            if(count < 0 && playerGems + count < 0) {
                TSingleton<EventSystem>.S.Send(EventID.MoneyNotEnough, 1);
                return false;
            }
            m_Data.AddGemCount(count);
            TSingleton<EventSystem>.S.Send(EventID.OnGemAdd, count > 0);
            return true;
        }

        public static void NewGame()
        {
            // Adding the negated balance lands exactly on 0, which passes the check in AddCoins
            // and still sends OnCoinsAdd.
            AddCoins(-m_Data.GetCoins());
            m_Data.coreData.ClearCore();
        }
    }
}
