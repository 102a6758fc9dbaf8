/*
 * Keeps one ButtonUpdater per class name and builds it the first time that name is requested, by
 * finding the type by name and calling its constructor through reflection. Subclasses override
 * UpdateButtonUI to fill an upgrade row from an UpgradeItemBase and its UpgradeHandler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
    public class ButtonUpdater
    {
        protected static Dictionary<string, ButtonUpdater> m_UpdaterMap = new Dictionary<string, ButtonUpdater>();

        public static ButtonUpdater GetUpdater(string name)
        {
            ButtonUpdater updater = null;
            // A failed creation stores null under that name, so later calls return the cached null
            // and do not try again.
            if (!m_UpdaterMap.TryGetValue(name, out updater))
            {
                updater = CreateButtonUpdater(name);
                m_UpdaterMap.Add(name, updater);
            }

            return updater;
        }

        protected static ButtonUpdater CreateButtonUpdater(string className)
        {
            if (string.IsNullOrEmpty(className))
                return null;

            // Type.GetType needs the namespace-qualified name, for example
            // SydaTia.Game.CoreUpgradeUpdater.
            Type type = Type.GetType(className);
            if (type == null)
            {
                Log.e("Not Find ButtonUpdater Class:" + className);
                return null;
            }

            try
            {
                // Passing true lets a non-public parameterless constructor be used.
                var con = Activator.CreateInstance(type, true);
                // A type that is not a ButtonUpdater gives null here instead of throwing.
                return con as ButtonUpdater;
            }
            catch (Exception e)
            {
                Log.e(e);
            }

            return null;
        }

        public virtual void UpdateButtonUI(UpgradeItemBase item, UpgradeHandler handler)
        {
        }
    }
}
